/* Manage.Web's own page helpers: messages on layui's layer, the alert rule and task lists, and the customer grid. */

layui.use("layer");

function artAlert(msg) {
    layer.alert(msg, { title: "提示" });
}

function alertClose(msg) {
    layer.msg(msg, { time: 1500 });
}

function artCallback(msg, callback) {
    layer.confirm(msg, { title: "提示" }, function (index) {
        layer.close(index);
        callback();
    });
}

$.fn.initValidate = function (rules) {
    return this.validate({ rules: rules });
};

function stopEventBubble(e) {
    e.stopPropagation();
}

// Ticks or unticks every box of the list the box heads.
function checkedAll(box) {
    $(box).closest("ul").find("input[type=checkbox]").prop("checked", box.checked);
}

// Puts one row a record from url between the list's header row and its last row (the buttons).
function fillList(list, url, row, callback) {
    $.post(url, function (items) {
        $(list + ">.list-group-item:not(:first-child,:last-child)").remove();
        $.each(items, function () {
            $(list + ">.list-group-item:last-child").before(row(this));
        });
        if (callback) callback();
    }, "json");
}

function showRuleList(cond, callback) {
    fillList(".list-rule", "/Customer/GetRuleList", function (rule) {
        return $('<li class="list-group-item"></li>').text(rule.Name)
            .append($('<input type="checkbox" name="rules" class="pull-right">').val(rule.Id));
    }, callback);
}

function showTaskList(cond, callback) {
    fillList(".list-task", "/Customer/GetTaskList", function (task) {
        return $('<li class="list-group-item"></li>').text(task.TaskDes)
            .append($('<span class="pull-right"></span>').append($('<input type="checkbox" name="tasks">').val(task.TaskID)));
    }, callback);
}

/* The grid: one table in .grid-panel, a header cell with data-field for each column and the row's values in
   each row's data-row. The current row is the one last clicked, moved with the arrow keys. */
$.common = {
    current: null,
    getCurrentSelectInfo: function () {
        if ($.common.current) return { data: $.common.current.data("row") };
        var data = { Id: "{Id}" };
        $(".grid-panel th[data-field]").each(function () {
            var field = $(this).data("field");
            data[field] = "{" + field + "}";
        });
        return { data: data };
    },
    loading: function (on) {
        if (on === false) layer.close($.common.loadIndex);
        else $.common.loadIndex = layer.load();
    }
};

var Eldalor = {
    // Each {field, mask}: every row's cell of the field shows the mask filled with the row's values.
    // Each {action, isHide}: hides or shows the elements of that data-action.
    applyGridSettings: function (items, callback) {
        $.each(items, function (i, item) {
            if (item.field) {
                $(".grid-panel tbody tr").each(function () {
                    var row = $(this).data("row");
                    $(this).children("td[data-field='" + item.field + "']").html(item.mask.replace(/\{(\w+)\}/g, function (all, field) {
                        return field in row ? $("<i>").text(row[field]).html() : all;
                    }));
                });
            } else if (item.action) {
                $("[data-action='" + item.action + "']").toggle(!item.isHide);
            }
        });
        if (callback) callback();
    }
};

function setCurrentRow(row) {
    if (!row.length) return;
    $(".grid-panel tr.active").removeClass("active");
    $.common.current = row.addClass("active");
}

function BindFocus() {
    $(".grid-panel").on("click", "tbody tr", function () {
        setCurrentRow($(this));
        $(".grid-panel table").focus();
    });
}

function MoveRecord() {
    $(".grid-panel table").on("keydown", function (e) {
        if ($.common.current && (e.which === 38 || e.which === 40)) {
            setCurrentRow(e.which === 38 ? $.common.current.prev() : $.common.current.next());
            return false;
        }
    });
}

// The mark goes when the grid loses focus; the row stays current for the toolbar's buttons.
function BindBlur() {
    $(".grid-panel table").on("blur", function () {
        $(".grid-panel tr.active").removeClass("active");
    });
}

// The header in two rows: the grid's title over its columns.
function SetDoubleRowHead() {
    var head = $(".grid-panel thead");
    if (head.find("tr").length === 1) {
        head.prepend($('<tr class="head-title"><th></th></tr>'));
        $(".head-title th").text($(".grid-panel table").data("title"));
    }
}

// The title row spans every column again.
function ReSetDoubleRowHead() {
    $(".head-title th").attr("colspan", $(".grid-panel thead tr:last th").length);
}

// The grid keeps clear of the toolbar above it.
function RestGridMarginTop() {
    $(".grid-panel").css("margin-top", $("#div_btngrp").outerHeight() ? 10 : 0);
}

// The header rows stay at the top of the page as it scrolls, the column row under the title row.
function RestGridTop() {
    $(".grid-panel thead th").css({ position: "sticky", top: 0, background: "#fff" });
    $(".grid-panel thead tr:last th").css("top", $(".head-title").outerHeight() || 0);
}

$.fn.setGridWidth = function (width) {
    $(".grid-panel table").width(width);
    return this;
};

function checkedIds() {
    return $(".grid-panel tbody input:checkbox:checked").map(function () { return this.value; }).get();
}

// Assigns the ticked customers to a salesperson chosen from the users.
function AssignCustToUserObj(param) {
    this.show = function () {
        var ids = checkedIds();
        if (ids.length === 0) {
            artAlert("请先勾选要分配的客户");
            return;
        }
        $.get("/Customer/AssignCustToUser", function (html) {
            layer.open({
                type: 1, title: "分配销售员", area: ["360px", "220px"], content: html, btn: ["确定", "取消"],
                yes: function (index, layero) {
                    $.post("/Customer/AssignCustToUser", { ids: ids.join(","), salesUser: layero.find("select").val() }, function () {
                        location.reload();
                    }, "json");
                }
            });
        });
    };
}

// Deletes the ticked rows.
function tabledit(options) {
    var ids = checkedIds();
    if (ids.length === 0) {
        artAlert("请先勾选要删除的记录");
        return;
    }
    $.post("/Customer/Delete", { ids: ids.join(",") }, function () {
        location.reload();
    }, "json");
}

// Opens the element #id in a layer.
function eldalorDialog(options) {
    var dialog = { loaded: true };
    dialog.index = layer.open({
        type: 1, title: options.title, area: [options.width + "px", options.height + "px"], maxmin: true,
        content: $("#" + options.id)
    });
    return dialog;
}

// The form of the opened window saves by AJAX to its action, then the window closes and the list reloads.
function WebOpenWindow() {
    $(".layui-layer .window-body form").off("submit").on("submit", function () {
        var form = $(this);
        $.post(form.attr("action"), form.serialize(), function (result) {
            if (result.status === "y") {
                layer.closeAll("page");
                location.reload();
            } else {
                artAlert(result.info);
            }
        }, "json");
        return false;
    });
}

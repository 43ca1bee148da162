/*
 * Renders a modal fragment for editing alert rules: a left list of saved rules with add and delete
 * buttons, a form of threshold fields (database reconnect timing, DM0 usage, CPU, free memory,
 * free disk, desktop uptime, delivery-group unregistered counts and three severity levels), a save
 * button, and an inline script that drives them. Execute writes only fixed markup, so every field
 * starts from the defaults written here. The script asks showRuleList to fill the list, loads a
 * clicked rule from /Customer/GetRuleInfo/, posts the serialized form to /Customer/WarningRule and
 * deletes checked rules through /Customer/DeleteRules/. The hidden action and Id fields tell the
 * server whether a save updates an existing rule and which one.
 */
using System.Web;

namespace ASP
{
    /// <summary>
    /// Every byte of the response comes from the literal strings in Execute, so changing the dialog
    /// means editing those strings and keeping element ids in step with the script at its end.
    /// </summary>
    public class _Page_Views_Customer_WarningRule_cshtml : System.Web.Mvc.WebViewPage<Manage.Web.ViewModels.AccessuserFormModel>
    {
        public _Page_Views_Customer_WarningRule_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application object to global_asax; if Context.ApplicationInstance is
        /// of another type the cast throws InvalidCastException rather than yielding null.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {

            // Null, so no layout page wraps the output and the response is only this dialog
            // fragment, markup and script.
            Layout = null;

WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"WarningRule\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"modal-header\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"close\"");

// Bootstrap's modal plugin closes the enclosing modal when an element marked data-dismiss="modal"
// is clicked; the script adds no handler of its own for this button.
WriteLiteral(" data-dismiss=\"modal\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></button>\r\n        <h4");

WriteLiteral(" class=\"modal-title\"");

WriteLiteral(">预警规则配置</h4>\r\n    </div>\r\n\r\n\r\n    <div");

WriteLiteral(" class=\"modal-body\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"row col-lg-3 col-md-3\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                <ul");

// The script treats every li of this list except the first (header with the select-all box) and
// the last (button row) as a rule entry, via :not(:first-child,:last-child); rule items must stay
// between those two for selection, reload and removal to work.
WriteLiteral(" class=\"list-group list-rule\"");

WriteLiteral(">\r\n                    <li");

WriteLiteral(" class=\"list-group-item list-group-item-info\"");

WriteLiteral(" style=\"color: black\"");

WriteLiteral(">规则列表<input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" class=\"pull-right chkAll\"");

// After a successful delete, delRules unticks this box again through its chkAll class.
WriteLiteral(" onclick=\"checkedAll(this)\"");

WriteLiteral(" /></li>\r\n                    <li");

WriteLiteral(" class=\"list-group-item text-right\"");

WriteLiteral(" style=\"padding: 3px 15px\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                            <button");

WriteLiteral(" type=\"button\"");

// Add resets every field to its default and removes the highlight from all rule items; with no
// item highlighted, the next save takes the create path, build(0).
WriteLiteral(" class=\"btn btnAdd\"");

WriteLiteral(">添加</button>\r\n                            <button");

WriteLiteral(" type=\"button\"");

// Bound to delRules, which returns at once when no checkbox named rules is checked.
WriteLiteral(" class=\"btn btnDelRule\"");

WriteLiteral(">删除</button>\r\n                        </div>\r\n                    </li>\r\n                </ul>\r\n            </div>\r\n        </div>\r\n\r\n        <form");

WriteLiteral(" id=\"form\"");

WriteLiteral(" class=\"form-horizontal col-lg-9 col-md-9\"");

// The save button never submits the form; the script posts $("#form").serialize() to this same URL
// with $.ajax, so only fields inside this form tag are sent, keyed by their name attributes.
WriteLiteral(" action=\"/Customer/WarningRule\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"col-md-12 col-sm-12 col-lg-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">规则名称：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" id=\"Name\"");

// build refuses to save while this is empty; whitespace alone counts as filled, since only the
// length is tested.
WriteLiteral(" name=\"Name\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" maxlength=\"50\"");

WriteLiteral(" />\r\n                        <div");

WriteLiteral(" class=\"help-block text-danger\"");

WriteLiteral(">\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12 col-sm-12 col-lg-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">数据库连接：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>连接断开时，每&nbsp;<input");

WriteLiteral(" id=\"DBCheckPer\"");

WriteLiteral(" name=\"DBCheckPer\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

// Default of 30 seconds; clearData writes the same defaults again, so a changed default must be
// changed in both places or Add would restore a different value.
WriteLiteral(" value=\"30\"");

// The keyup handler strips every non-digit from this and the other fields it lists, so with
// maxlength 5 the value ranges from empty to 99999; build rejects the empty case.
WriteLiteral(" maxlength=\"5\"");

WriteLiteral(" />&nbsp;秒连接一次，</p>\r\n                            <p><input");

WriteLiteral(" id=\"DBCheckDelay\"");

WriteLiteral(" name=\"DBCheckDelay\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"5\"");

WriteLiteral(" maxlength=\"5\"");

WriteLiteral(" />&nbsp;分钟后，仍未连接，则发送告警</p>                           \r\n                        </div>\r\n\r\n                        <div");

WriteLiteral(" class=\"help-block text-danger\"");

WriteLiteral(">\r\n                        </div>\r\n                    </div>    \r\n                    \r\n\r\n                    ");

WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">底层DMO：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>未检测到DM0容量或DM0使用率超过&nbsp;<input");

WriteLiteral(" id=\"DM0Used\"");

WriteLiteral(" name=\"DM0Used\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

// Percent threshold, default 85; maxlength 3 lets it hold 0 to 999, and build checks only that it
// is all digits.
WriteLiteral(" value=\"85\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;%，则发送告警</p>\r\n                            ");

WriteLiteral("\r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">CPU使用率：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>超过&nbsp;<input");

// Not in the keyup digit-stripping list, so letters can be typed here; build still blocks the save
// until the value is all digits. The same holds for CpuTime and the memory, disk and desktop
// fields.
WriteLiteral(" id=\"CpuUse\"");

WriteLiteral(" name=\"CpuUse\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"95\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;%，且持续时间超过&nbsp;</p>\r\n                            <p><input");

WriteLiteral(" id=\"CpuTime\"");

WriteLiteral(" name=\"CpuTime\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"5\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;分钟，则发送告警。</p>\r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">内存使用率：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>可用内存低于&nbsp;<input");

WriteLiteral(" id=\"MemorySize\"");

WriteLiteral(" name=\"MemorySize\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"2000\"");

// Free memory floor in MB; maxlength 4 caps it at 9999, so the 2000 default fits but a floor of
// 10000 MB or more cannot be entered.
WriteLiteral(" maxlength=\"4\"");

WriteLiteral(" />&nbsp;MB，且持续时间超过&nbsp;</p>\r\n                            <p><input");

WriteLiteral(" id=\"MemoryTime\"");

WriteLiteral(" name=\"MemoryTime\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"30\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;分钟，则发送告警。</p>\r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">磁盘使用率：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>可用空间低于&nbsp;<input");

WriteLiteral(" id=\"DiskSize\"");

WriteLiteral(" name=\"DiskSize\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

// Default 5000 MB under the same four-digit cap as MemorySize.
WriteLiteral(" value=\"5000\"");

WriteLiteral(" maxlength=\"4\"");

WriteLiteral(" />&nbsp;MB，且持续时长超过&nbsp;</p>\r\n                            <p><input");

WriteLiteral(" id=\"DiskTime\"");

WriteLiteral(" name=\"DiskTime\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"60\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;分钟，则发送告警。</p>\r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">桌面运行时间：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>桌面连续运行超过&nbsp;</p>\r\n                            <p><input");

WriteLiteral(" id=\"DesktopTime\"");

WriteLiteral(" name=\"DesktopTime\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

// Measured in hours, unlike the minute-based duration fields above.
WriteLiteral(" value=\"24\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />&nbsp;小时，则发送告警。</p>                            \r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">交付组：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>未注册数量允许差异值&nbsp;<input");

WriteLiteral(" id=\"VMRigisterChaYi\"");

// showRuleInfo and clearData address this field by the same id, so renaming it means changing the
// name, the id and both script functions together.
WriteLiteral(" name=\"VMRigisterChaYi\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"5\"");

WriteLiteral(" maxlength=\"5\"");

WriteLiteral(" /></p>\r\n                            <p>启用电源策略时为电源策略数量，未启用电源策略时为总数</p>\r\n                        </div>\r\n                    </div> \r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-12\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">异常等级：</label>\r\n                    <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                        <div>\r\n                            <p>根据未注册数量占应开机数比例分类</p>\r\n                        </div>\r\n                        <ul");

WriteLiteral(" class=\"list-group\"");

WriteLiteral(">\r\n                            <li");

WriteLiteral(" class=\"list-group-item\"");

WriteLiteral(">\r\n                                <span>\r\n                                    以下勾选则发送告警\r\n                                </span>\r\n                            </li>\r\n                            <li");

WriteLiteral(" class=\"list-group-item\"");

WriteLiteral(">\r\n                                <span>\r\n                                    <input");

WriteLiteral(" id=\"VMEmailBad\"");

WriteLiteral(" name=\"VMEmailBad\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" value=\"True\"");

WriteLiteral(" style=\"position: relative; top: 2px;\"");

// jQuery's serialize() leaves out disabled controls, so VMEmailBad is never posted; it always
// shows checked because neither showRuleInfo nor clearData touches it.
WriteLiteral(" checked disabled />&nbsp;严重异常=未注册数量比例大于或等于&nbsp;<input");

WriteLiteral(" id=\"VMBad\"");

WriteLiteral(" name=\"VMBad\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

// Severity thresholds default to 20, 15 and 10 percent; build tests each for digits only and does
// not compare the three with each other.
WriteLiteral(" value=\"20\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />\r\n                                </span>\r\n                            </li>\r\n                            <li");

WriteLiteral(" class=\"list-group-item\"");

WriteLiteral(">\r\n                                <span>\r\n                                    <input");

WriteLiteral(" id=\"VMEmailMedium\"");

WriteLiteral(" name=\"VMEmailMedium\"");

WriteLiteral(" type=\"checkbox\"");

// A checked box posts VMEmailMedium=True and an unchecked one posts nothing, since serialize()
// skips unchecked checkboxes; showRuleInfo sets the checked state from the loaded rule.
WriteLiteral(" value=\"True\"");

WriteLiteral(" style=\"position: relative; top: 2px;\"");

WriteLiteral(" checked />&nbsp;中等异常=未注册数量比例大于或等于&nbsp;<input");

WriteLiteral(" id=\"VMMedium\"");

WriteLiteral(" name=\"VMMedium\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"15\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />\r\n                                </span>\r\n                            </li>\r\n                            <li");

WriteLiteral(" class=\"list-group-item\"");

WriteLiteral(">\r\n                                <span>\r\n                                    <input");

WriteLiteral(" id=\"VMEmailSlight\"");

WriteLiteral(" name=\"VMEmailSlight\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" value=\"True\"");

WriteLiteral(" style=\"position: relative; top: 2px;\"");

WriteLiteral(" checked />&nbsp;轻微异常=未注册数量比例大于或等于&nbsp;<input");

WriteLiteral(" id=\"VMSlight\"");

WriteLiteral(" name=\"VMSlight\"");

WriteLiteral(" class=\"form-control input-xsmall inline-block\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"10\"");

WriteLiteral(" maxlength=\"3\"");

WriteLiteral(" />\r\n                                </span>\r\n                            </li>\r\n                        </ul>\r\n                    </div>\r\n                </div>\r\n           \r\n             </div>\r\n             <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"action\"");

// Starts as a single space; build overwrites it with "update" for build(1) or an empty string for
// build(0) before posting, and showRuleInfo and clearData set it to empty.
WriteLiteral(" value=\" \"");

WriteLiteral(" id=\"hdAction\"");

WriteLiteral(" />\r\n             <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"hdId\"");

WriteLiteral(" name=\"Id\"");

// Filled by showRuleInfo with the loaded rule's Id; clearData does not reset it, so after Add the
// last loaded Id is still posted, alongside an empty action.
WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n        </form>\r\n\r\n\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"modal-footer clear\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" id=\"hdIds\"");

WriteLiteral(" name=\"ids\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />        \r\n        <button");

WriteLiteral(" type=\"button\"");

// Save picks the update path when any rule item carries the active class and the create path
// otherwise. build checks that Name is non-empty and every threshold matches ^\d+$, alerting and
// returning if not, then sets the action field and posts the form; on status "y" it shows a
// confirmation, resets the fields, removes every rule item and calls showlist to rebuild the list,
// which also drops the highlight so the following save is a create.
WriteLiteral(" class=\"btn btnSave\"");

// On ready the script calls showlist, whose callback to showRuleList binds each rule item: inputs
// inside an item get a click handler calling stopEventBubble, and the item itself gets one that
// highlights it and calls showRuleInfo with the value of its rules checkbox. showRuleInfo fills
// the form from data.data on status "y" or alerts data.info. delRules joins checked ids with
// trailing commas, so rules 3 and 7 give "3,7,", hands the post to artCallback with a confirmation
// message, and on success removes each checked box's parent element.
WriteLiteral(">保存</button>\r\n    </div>\r\n</div>\r\n\r\n\r\n<script>\r\n    $(function () {\r\n        showlist();\r\n        var rules = {\r\n        };\r\n        $(\"#form\").initValidate(rules);\r\n        $(\".btnDelRule\").on(\"click\", delRules); \r\n        $(\"#DBCheckPer,#DBCheckDelay,#DM0Used,#VMRigisterChaYi,#VMBad,#VMMedium,#VMSlight\").on(\"keyup\", function () {\r\n            this.value = this.value.replace(/\\D+/g, '');\r\n        });\r\n        $(\".btnAdd\").on(\"click\", function () {\r\n            clearData();\r\n            $(\".list-rule>.list-group-item\").removeClass(\"active\");\r\n        });\r\n        $(\".btnSave\").on(\"click\", function () {\r\n            if ($(\".list-rule>li\").hasClass(\"active\")) {\r\n                if ($(\".list-rule>.list-group-item.active\").length === 0) {\r\n                    artAlert(\"请选择一条需要修改的规则\");\r\n                    return;\r\n                }\r\n                build(1);\r\n            } else {\r\n                build(0);\r\n            }\r\n        });\r\n    });\r\n\r\n    function showlist() {\r\n        showRuleList(\"\", function () {\r\n            $(\".list-rule>.list-group-item:not(:first-child,:last-child)\").each(function () {\r\n\r\n                var $self = $(this);\r\n                $self.find(\"input\").on(\"click\", function (e) { stopEventBubble(e) });\r\n                var id = $self.find(\"input[name='rules']\").val();\r\n                $self.on(\"click\", function () {\r\n                    $(\".list-rule>.list-group-item\").removeClass(\"active\");\r\n                    $(this).addClass(\"active\");\r\n                    showRuleInfo(id);\r\n                });\r\n            });\r\n        });\r\n    }\r\n\r\n    function showRuleInfo(id) {\r\n        //clearData();\r\n\r\n        var url = \"/Customer/GetRuleInfo/\";\r\n        $.ajax({\r\n            url: url,\r\n            type: \"post\",\r\n            data: { id: id },\r\n            dataType: \"json\",\r\n            success: function (data) {\r\n                if (data.status === \"y\") {\r\n                    $(\"#Name\").val(data.data.Name);\r\n                    $(\"#DBCheckPer\").val(data.data.DBCheckPer);\r\n                    $(\"#DBCheckDelay\").val(data.data.DBCheckDelay);\r\n                    $(\"#DM0Used\").val(data.data.DM0Used);\r\n                    $(\"#VMRigisterChaYi\").val(data.data.VMRigisterChaYi);\r\n                    $(\"#VMBad\").val(data.data.VMBad);\r\n                    $(\"#VMMedium\").val(data.data.VMMedium);\r\n                    $(\"#VMSlight\").val(data.data.VMSlight);\r\n                    $(\"#VMEmailMedium\").prop(\"checked\", data.data.VMEmailMedium);\r\n                    $(\"#VMEmailSlight\").prop(\"checked\", data.data.VMEmailSlight);\r\n                    $(\"#hdAction\").val(\"\");\r\n                    $(\"#hdId\").val(data.data.Id);\r\n\r\n                    $(\"#CpuUse\").val(data.data.CpuUse);\r\n                    $(\"#CpuTime\").val(data.data.CpuTime);\r\n                    $(\"#MemorySize\").val(data.data.MemorySize);\r\n                    $(\"#MemoryTime\").val(data.data.MemoryTime);\r\n                    $(\"#DiskSize\").val(data.data.DiskSize);\r\n                    $(\"#DiskTime\").val(data.data.DiskTime);\r\n                    $(\"#DesktopTime\").val(data.data.DesktopTime);\r\n                } else {\r\n                    artAlert(data.info);\r\n                }\r\n            }\r\n        });\r\n    }\r\n\r\n    function clearData() {\r\n        $(\"#Name\").val(\"\");\r\n        $(\"#DBCheckPer\").val(30);\r\n        $(\"#DBCheckDelay\").val(5);\r\n        $(\"#DM0Used\").val(85);\r\n        $(\"#VMRigisterChaYi\").val(5);\r\n        $(\"#VMBad\").val(20);\r\n        $(\"#VMMedium\").val(15);\r\n        $(\"#VMSlight\").val(10);\r\n        $(\"#VMEmailMedium\").prop(\"checked\", true);\r\n        $(\"#VMEmailSlight\").prop(\"checked\", true);\r\n        $(\"#hdAction\").val(\"\");\r\n        $(\"#CpuUse\").val(95);\r\n        $(\"#CpuTime\").val(5);\r\n        $(\"#MemorySize\").val(2000);\r\n        $(\"#MemoryTime\").val(30);\r\n        $(\"#DiskSize\").val(5000);\r\n        $(\"#DiskTime\").val(60);\r\n        $(\"#DesktopTime\").val(24);\r\n    }\r\n\r\n    function isDigits(val) {\r\n        return /^\\d+$/.test(val);\r\n    }\r\n\r\n    function build(isUpdate) {\r\n        var $name = $(\"#Name\");\r\n        var $dbCheckPer = $(\"#DBCheckPer\");\r\n        var $dbCheckDelay = $(\"#DBCheckDelay\");\r\n        var $DM0Used = $(\"#DM0Used\");\r\n        var $vmRigisterChaYi = $(\"#VMRigisterChaYi\");\r\n        var $vmBad = $(\"#VMBad\");\r\n        var $vmMedium = $(\"#VMMedium\");\r\n        var $vmSlight = $(\"#VMSlight\");\r\n        var $CpuUse = $(\"#CpuUse\");\r\n        var $CpuTime = $(\"#CpuTime\");\r\n        var $MemorySize = $(\"#MemorySize\");\r\n        var $MemoryTime = $(\"#MemoryTime\");\r\n        var $DiskSize = $(\"#DiskSize\");\r\n        var $DiskTime = $(\"#DiskTime\");\r\n        var $DesktopTime = $(\"#DesktopTime\");\r\n        if ($name.val().length === 0 || !isDigits($dbCheckPer.val()) || !isDigits($dbCheckDelay.val()) || !isDigits($DM0Used.val()) ||\r\n            !isDigits($vmRigisterChaYi.val()) || !isDigits($vmBad.val()) || !isDigits($vmMedium.val()) || !isDigits($vmSlight.val())\r\n             || !isDigits($CpuUse.val()) || !isDigits($CpuTime.val()) || !isDigits($MemorySize.val()) || !isDigits($MemoryTime.val())\r\n             || !isDigits($DiskSize.val()) || !isDigits($DiskTime.val()) || !isDigits($DesktopTime.val())) {\r\n            artAlert(\"信息填写有误，请完善!\");\r\n            return;\r\n        }\r\n\r\n        $(\"#hdAction\").val(isUpdate === 1 ? \"update\" : \"\");\r\n        $.ajax({\r\n            url: \"/Customer/WarningRule\",\r\n            type: \"post\",\r\n            dataType: \"json\",\r\n            data: $(\"#form\").serialize(),\r\n            success: function (data) {\r\n                if (data.status === \"y\") {\r\n                    alertClose(isUpdate === 1 ? \"规则已修改\" : \"已生成规则\");\r\n                    clearData();\r\n                    $(\".list-rule>.list-group-item:not(:first-child,:last-child)\").remove();\r\n                    showlist();\r\n                } else {\r\n                    artAlert(data.info);\r\n                }\r\n            }\r\n        });\r\n    }\r\n\r\n    function delRules() {\r\n        if ($(\"input[name='rules']:checked\").length === 0) return;\r\n        var callback = function () {\r\n            var ids = \"\";\r\n            $(\"input[name='rules']:checked\").each(function () {\r\n                ids += $(this).val() + \",\";\r\n            });\r\n            var url = \"/Customer/DeleteRules/\";\r\n            $.ajax({\r\n                url: url,\r\n                type: \"post\",\r\n                data: { ids: ids },\r\n                dataType: \"json\",\r\n                success: function (data) {\r\n                    if (data.status === \"y\") {\r\n                        $(\"input[name='rules']:checked\").parent().remove();\r\n                        $(\".chkAll\").prop(\"checked\", false);\r\n                    } else {\r\n                        artAlert(\"删除失败\");\r\n                    }\r\n                }\r\n            });\r\n        };\r\n        artCallback(\"删除选中规则会将单位已分配的全部删除，是否继续？\", callback);\r\n    }\r\n\r\n</script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591

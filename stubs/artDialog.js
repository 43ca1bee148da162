/* Stand-in for artDialog's $.dialog.confirm: handed on to layui's layer.confirm. */
$.dialog = {
    confirm: function (msg, ok, cancel) {
        layer.confirm(msg, { title: "提示" }, function (index) {
            layer.close(index);
            ok();
        }, function () {
            if (cancel) cancel();
        });
    }
};

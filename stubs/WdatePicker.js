/* Stand-in for My97DatePicker: WdatePicker turns the field that called it into the browser's own date or
   time input (yyyy-MM-dd, or HH:mm when dateFmt has hours); $dp.cal.getNewDateStr() gives the value picked. */
var $dp = { cal: { picked: "", getNewDateStr: function () { return this.picked; } } };

function WdatePicker(options) {
    var field = (window.event && window.event.target) || document.activeElement;
    if (field.type !== "text") return;
    field.type = /H/.test(options.dateFmt) ? "time" : "date";
    field.addEventListener("change", function () {
        $dp.cal.picked = field.value;
        if (options.onpicking) options.onpicking();
    });
}

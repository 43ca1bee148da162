/* Stand-in for the layui module "vue": the share page loads it and calls nothing of it. */
layui.define(function (exports) {
    exports("vue", {});
});

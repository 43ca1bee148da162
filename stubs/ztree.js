/* Stand-in for the layui module "ztree": the share page loads it and calls nothing of it. */
layui.define(function (exports) {
    exports("ztree", {});
});

/* Stand-in for the layui module "utils": the share page loads it and calls nothing of it. */
layui.define(function (exports) {
    exports("utils", {});
});

/* Stand-in for the layui module "openauth": the share page loads it and calls nothing of it. */
layui.define(function (exports) {
    exports("openauth", {});
});

/*
 * Renders a bare form fragment for choosing who a shared resource is shown to: a user group, a
 * role group, a department group and a permission. On load, its script reads the value of the
 * element with class ShareResource in the parent page and posts it to /Home/GetResourceItemList to
 * prefill the fields. Clicking a field opens a picker dialog in the top window. Submitting posts
 * the selection to /ResourceItem/AddForShare, writes the returned data into the parent's
 * ShareResource element and closes the dialog frame, so the page only works when loaded inside a
 * layui frame of a parent page that holds both elements.
 */
#pragma warning disable 1591

namespace ASP {
    #line 7 "..\..\Views\Customer\Share.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Customer\Share.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Customer\Share.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Customer\Share.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Customer\Share.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Customer\Share.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 18 "..\..\Views\Customer\Share.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 19 "..\..\Views\Customer\Share.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 20 "..\..\Views\Customer\Share.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 21 "..\..\Views\Customer\Share.cshtml"
    using Manage.Web;
    
    #line default
    #line hidden
    
    #line 22 "..\..\Views\Customer\Share.cshtml"
    using Manage.Web.Models;
    
    #line default
    #line hidden
    
    /// <summary>
    /// View class for Customer/Share; the dynamic model is never read, only ViewBag.Domain, so any
    /// controller can return it without a typed model.
    /// </summary>
    public class _Page_Views_Customer_Share_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        public _Page_Views_Customer_Share_cshtml() {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the application object is of another type, and Execute never reads this property.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole response in one pass; every markup piece is a fixed literal except the
        /// two script src attributes, which depend on ViewBag.Domain.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n");

#line 26 "..\..\Views\Customer\Share.cshtml"
 // No layout page wraps this output, so the page supplies its own stylesheets and scripts below
 // and carries no html or body wrapper.
 Layout = null;

#line default
#line hidden
WriteLiteral("\r\n<link");

WriteLiteral(" href=\"/Src/static/css/UserConSetting.css\"");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n<link");

WriteLiteral(" href=\"/Src/static/css/system.css\"");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n    <!--添加/编辑窗口-->\r\n<div");

WriteLiteral(" id=\"divEdit\"");

WriteLiteral(" >\r\n    <form");

WriteLiteral(" class=\"layui-form\"");

WriteLiteral(" action=\"\"");

WriteLiteral(" id=\"formEdit\"");

WriteLiteral(">\r\n        <input");

// Hidden Id input; AddForShares never reads it and always sends an empty Id.
WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"Id\"");

WriteLiteral(" v-model=\"Id\"");

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">用户组</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

// Visible user field; its value is sent as Users on submit and appended unencoded to the UserIndex
// picker URL as the id parameter.
WriteLiteral(" name=\"Users\"");

WriteLiteral(" id=\"Users\"");

WriteLiteral(" onclick=\"SetUser()\"");

WriteLiteral(" v-model=\"Users\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"用户组\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">角色组</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

// RolesName is the visible text, while the hidden Roles input further down holds the value posted
// as Roles; GetResourceItemList fills both.
WriteLiteral(" name=\"RolesName\"");

WriteLiteral(" id=\"RolesName\"");

WriteLiteral(" onclick=\"SetRole()\"");

WriteLiteral(" v-model=\"RolesName\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"角色组\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

// Hidden by inline style but still marked required; this form never uses layui's form submit, so
// lay-verify is not checked before AddForShares posts.
WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">角色组名称</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"Roles\"");

WriteLiteral(" id=\"Roles\"");

WriteLiteral(" v-model=\"Roles\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"角色组名称\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">部门组</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

// Visible department field, paired with the hidden Orgs input below in the same way as RolesName
// and Roles.
WriteLiteral(" name=\"OrgsName\"");

WriteLiteral(" id=\"OrgsName\"");

WriteLiteral(" onclick=\"SetOrg()\"");

WriteLiteral(" v-model=\"OrgsName\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"部门组\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">部门组名称</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"Orgs\"");

WriteLiteral(" id=\"Orgs\"");

WriteLiteral(" v-model=\"Orgs\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"部门组名称\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"layui-form-item\"");

// Permission row is hidden, so SetDataAuthority cannot be triggered by a click; the field is only
// prefilled by GetResourceItemList and set to Visible after a successful submit.
WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"layui-form-label\"");

WriteLiteral(">权限</label>\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"Authoritys\"");

// The id DataAuthoritys differs from the name Authoritys; the script reads and writes this input
// by id only.
WriteLiteral(" id=\"DataAuthoritys\"");

WriteLiteral(" onclick=\"SetDataAuthority()\"");

WriteLiteral(" v-model=\"Authoritys\"");

WriteLiteral(" required");

WriteLiteral(" lay-verify=\"required\"");

WriteLiteral("\r\n                       placeholder=\"权限\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" class=\"layui-input\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n\r\n\r\n        <div");

WriteLiteral(" class=\"layui-form-item layui-form-i-last\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"layui-input-block\"");

WriteLiteral(">\r\n                ");

WriteLiteral("\r\n                <input");

// Reset clears the inputs in the browser only and sends nothing to the server.
WriteLiteral(" type=\"reset\"");

WriteLiteral(" class=\"layui-btn layui-btn-primary\"");

WriteLiteral(" value=\"重置\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"layui-btn tj-blue\"");

// A plain button, not a submit input, so the form's empty action is never used and the browser
// never reloads the frame; AddForShares sends the data by AJAX instead.
WriteLiteral(" onclick=\"AddForShares()\"");

WriteLiteral(" value=\"提交\"");

WriteLiteral(" />\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n<script");

// Builds the jQuery src as ViewBag.Domain followed by a fixed path; the numbers are character
// offsets in the view source, and the false flag marks the domain as a code value, which the page
// encodes, while true marks the path as literal text. If ViewBag.Domain is null, only the path is
// written and the URL becomes relative to the site root.
WriteAttribute("src", Tuple.Create(" src=\"", 3248), Tuple.Create("\"", 3298)
#line 44 "..\..\Views\Customer\Share.cshtml"
, Tuple.Create(Tuple.Create("", 3254), Tuple.Create<System.Object, System.Int32>(ViewBag.Domain, 3254), false)
#line default
#line hidden
, Tuple.Create(Tuple.Create("", 3269), Tuple.Create("/scripts/jquery-1.10.2.min.js", 3269), true));

WriteLiteral("></script>\r\n<script");

// Same pattern as the jQuery tag, for the Bootstrap script; it must come after jQuery, which
// Bootstrap needs to be loaded first.
WriteAttribute("src", Tuple.Create(" src=\"", 3318), Tuple.Create("\"", 3391)
#line 45 "..\..\Views\Customer\Share.cshtml"
, Tuple.Create(Tuple.Create("", 3324), Tuple.Create<System.Object, System.Int32>(ViewBag.Domain, 3324), false)
#line default
#line hidden
, Tuple.Create(Tuple.Create("", 3339), Tuple.Create("/assets/global/plugins/bootstrap/js/bootstrap.min.js", 3339), true));

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// layui is loaded from a fixed site path without the domain prefix, so it always comes from the
// same site as this page.
WriteLiteral(" src=\"/Src/layui/layui.js\"");

WriteLiteral("></script>\r\n<script>\r\n    layui.config({\r\n        base: \"/Src/js/\"\r\n" +
"    }).use(['form', 'vue', 'ztree', 'layer', 'jquery', 'table', 'droptree', 'openauth', 'utils'], function () {\r\n" +
"        var form = layui.form,\r\n" +
"            layer = layui.layer,\r\n" +
"            $ = layui.jquery;\r\n" +
"        var table = layui.table;\r\n" +
"        var openauth = layui.openauth;\r\n" +
"        //var toplayer = (top == undefined || top.layer === undefined) ? layer : top.layer;  //顶层的LAYER\r\n" +
"\r\n" +
"        GetResourceItemList($(\".ShareResource\", parent.document.body).val());\r\n" +
"\r\n" +
"\r\n" +
"    })\r\n" +
"    function AddForShares() {\r\n" +
"        $.ajax({\r\n" +
"            type: \"POST\",\r\n" +
"            dataType: \"json\",\r\n" +
"            data: { Id: \"\", ResourceId: \"\", Users: $(\"#Users\").val(), Roles: $(\"#Roles\").val(), Orgs: $(\"#Orgs\").val(), Authoritys: 'Visible', RolesName: $(\"#RolesName\").val(), OrgsName: $(\"#OrgsName\").val(), ResourceName: \"分享功能自动生成\" },\r\n" +
"            url: \"/ResourceItem/AddForShare\",\r\n" +
"            success: function (data) {\r\n" +
"                $(\"#DataAuthoritys\").val('Visible')\r\n" +
"                //$(\"#ShareResource\").val(data);\r\n" +
"                window.parent.document.getElementById(\"ShareResource\").value = data;\r\n" +
"                var index = parent.layer.getFrameIndex(window.name);\r\n" +
"                parent.layer.close(index);\r\n" +
"            },\r\n" +
"            error: function () {\r\n" +
"                layer.msg(\"请重新操作\");\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"    function SetUser() {\r\n" +
"        var toplayer = (top == undefined || top.layer === undefined) ? layer : top.layer;  //顶层的LAYER\r\n" +
"        var index = toplayer.open({\r\n" +
"            title: \"选择用户\",\r\n" +
"            type: 2,\r\n" +
"            area: ['800px', '400px'],\r\n" +
"            content: \"/ResourceItem/UserIndex?id=\" + $(\"#Users\").val() + \"\",\r\n" +
"            success: function (layero, index) {\r\n" +
"\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"    function SetRole() {\r\n" +
"        var toplayer = (top == undefined || top.layer === undefined) ? layer : top.layer;  //顶层的LAYER\r\n" +
"        var index = toplayer.open({\r\n" +
"            title: \"选择角色\",\r\n" +
"            type: 2,\r\n" +
"            area: ['800px', '400px'],\r\n" +
"            content: \"/ResourceItem/RoleIndex?id=\" + $(\"#Roles\").val() + \"\",\r\n" +
"            success: function (layero, index) {\r\n" +
"\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"    function SetOrg() {\r\n" +
"        var toplayer = (top == undefined || top.layer === undefined) ? layer : top.layer;  //顶层的LAYER\r\n" +
"        var index = toplayer.open({\r\n" +
"            title: \"选择部门\",\r\n" +
"            type: 2,\r\n" +
"            area: ['800px', '400px'],\r\n" +
"            content: \"/ResourceItem/OrgIndex?id=\" + $(\"#Orgs\").val() + \"\",\r\n" +
"            success: function (layero, index) {\r\n" +
"\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"    function SetDataAuthority() {\r\n" +
"\r\n" +
"        var toplayer = (top == undefined || top.layer === undefined) ? layer : top.layer;  //顶层的LAYER\r\n" +
"        var index = toplayer.open({\r\n" +
"            title: \"选择权限\",\r\n" +
"            type: 2,\r\n" +
"            area: ['800px', '400px'],\r\n" +
"            content: \"/ResourceItem/DataAuthorityIndex?id=\" + $(\"#DataAuthoritys\").val() + \"&typeId=ShareConfig\",\r\n" +
"            success: function (layero, index) {\r\n" +
"\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"    function GetResourceItemList(values) {\r\n" +
"        $.ajax({\r\n" +
"            type: \"POST\",\r\n" +
"            dataType: \"json\",\r\n" +
"            data: { ResourceId: values },\r\n" +
"            url: \"/Home/GetResourceItemList\",\r\n" +
"            success: function (data) {\r\n" +
"                //console.log(data)\r\n" +
"                data.forEach(function (val) {\r\n" +
"                    $(\"#Users\").val(val.Users)\r\n" +
"                    $(\"#RolesName\").val(val.RolesName)\r\n" +
"                    $(\"#Roles\").val(val.Roles)\r\n" +
"                    $(\"#OrgsName\").val(val.OrgsName)\r\n" +
"                    $(\"#Orgs\").val(val.Orgs)\r\n" +
"                    $(\"#DataAuthoritys\").val(val.Authoritys)                    \r\n" +
"                })\r\n" +
"            },\r\n" +
"            error: function () {\r\n" +
"                layer.msg(\"分享error\");\r\n" +
"            }\r\n" +
"        });\r\n" +
"    }\r\n" +
"</script>");

        }
    }
}
#pragma warning restore 1591

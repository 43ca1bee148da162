namespace ASP
{
    using Eldalor.Framework.Infrastructure;
    using Eldalor.Model;
    using Manage.Web.Controllers.B2B;
    using Newtonsoft.Json;
    using System;
    using System.Data.Common;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Customer\Index.cshtml"
    using Eldalor.Model;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Customer\Index.cshtml"
    using System.Data.Common;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Customer\Index.cshtml"
    using Eldalor.Framework.Infrastructure;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Customer\Index.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Customer\Index.cshtml"
    using Eldalor.Framework.Helper;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Views\Customer\Index.cshtml"
    
    #line default
    #line hidden
    using System;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Customer/Index.cshtml")]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification="We don\'t control that ASP.NET MVC internally instantiates this type.")]
    public partial class _Page_Views_Customer_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
#line hidden

        public _Page_Views_Customer_Index_cshtml()
        {
        }

        public override void Execute()
        {





#line 2 "..\..\Views\Customer\Index.cshtml"
  
    ViewBag.IsHideContainer = true;
    ViewBag.Title = "客户管理";
    ViewBag.ModelName = "CustomerModel";
    Layout = WebHelper.SetLayout(ViewBag.ListLayout);
    ViewBag.FormPageWidth = "middle";

#line default
#line hidden
WriteLiteral("\r\n");


WriteLiteral("<script type=\"text/javascript\">\r\n$(function () {\r\n\r\n    //分配销售员\r\n    $(\"#btnAssignCustToUser\").click(function () {\r\n        var param = { \"field\": \"Id\", \"chkName\": \"CompanyId\" };\r\n        new AssignCustToUserObj(param)\r\n            .show();\r\n\r\n    });\r\n\r\n    //删除客户\r\n    $(\"#myOnclickBtnWithString\").click(function (e) {\r\n        var field = \"Id\";\r\n        var chkName = \"CompanyId\";\r\n        var checkRecord = '");

#line 27 "..\..\Views\Customer\Index.cshtml"
                      Write(Html.Raw(ViewBag.YesBizPermissionState));

#line default
#line hidden
WriteLiteral(@"';
        if (!checkRecord) {
            $.dialog.confirm(""我已知晓，同意删除."", function () {
                tabledit({});
            },
                function () { });
        } else {
            tabledit({});
        }

    }); 

});
</script>
");


            
            #line 41 "..\..\Views\Customer\Index.cshtml"
Write(Html.Partial("TableDesign.Search.Grid"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("<script>\r\n    var var_array = [\r\n        { \"field\": \"CompanyName\", \"mask\": \"<a data-url=\'/customer/ViewWindow?ids=\" + $.common.getCurrentSelectInfo().data.Id + \"&&callback=?\' class=\'editbutton\'>\" + $.common.getCurrentSelectInfo().data.CompanyName + \"</a>\" }\r\n        , { \"action\": \"NormalControl.Hide\", \"isHide\": true }\r\n    ];\r\n    Eldalor.applyGridSettings(var_array);\r\n</script>\r\n");


            
            #line 49 "..\..\Views\Customer\Index.cshtml"
 var bllCompanyInfo = new CompanyInfoService(); 

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\".datepicker .input-group-addon\").removeAttr(\'id\');\r\n        $(\'.easyui-datebox\').datebox();\r\n        $(\"#gridPagination select\").addClass(\"form-control\");\r\n        $(\".editbutton\").click(function () {\r\n            var data = $(this).attr(\"data-url\");\r\n            var query_VarWhat = new URLSearchParams(location.search).getAll(\"var_what\");\r\n\r\n            var query_StartTime = new URLSearchParams(location.search).getAll(\"CustomerModel.StartTime\");\r\n            var query_EndTime = new URLSearchParams(location.search).getAll(\"CustomerModel.EndTime\");\r\n\r\n            data += \"&&pythonweb_query_CustomerModelStartTime=\" + query_StartTime + \"&pythonweb_query_CustomerModelEndTime=\" + query_EndTime + \":\" + query_VarWhat;\r\n\r\n            window.location.href = data;\r\n        });\r\n\r\n\r\n        $(\"#ctl_3_9_4\").removeAttr(\'id\');\r\n        $(\"#cus_3_9_4_2\").remove();\r\n\r\n        $(\"#ctl_3_14_2\").removeAttr(\'id\');\r\n        $(\"#cus_3_14_2_3\").remove();\r\n\r\n    });\r\n</script>\r\n");


WriteLiteral("<script type=\"text/javascript\">\r\n    function BindCopyButton() {\r\n        $(\"#btnCopyCustomer\").on(\"click\", function (e) {\r\n            var btn = $(this);\r\n            if ($(this).attr(\"data-disabled\") == \"disabled\") {\r\n                return false;\r\n            }\r\n            else {\r\n                $(this).attr(\"data-disabled\", \"disabled\");\r\n                var idValue = $.common.getCurrentSelectInfo().data.Id;\r\n                $.common.loading();\r\n                $.ajax({\r\n                    url: \'/customer/CopyCustomerInfoAndWindow?ids=\' + idValue,\r\n                    type: \'get\',\r\n                    contentType: \"application/x-www-form-urlencoded; charset=utf-8\",\r\n                    data: {},\r\n                    success: function (result) {\r\n                        if ($(\"#new_windows\").length == 0)\r\n                            $(\".breadcrumb:first\").after(\"<div id=\'new_windows\'></div>\");\r\n\r\n                        $(\"#new_windows\").html(result);\r\n                        var windowTitle = \"新建客户\";\r\n                        var windowId = $(\"#new_windows\").find(\"div.window\").find(\"div.window-body\").attr(\"id\");\r\n                        var win2 = eldalorDialog({\r\n                            \"title\": windowTitle,\r\n                            \"width\": 1024,\r\n                            \"height\": 640,\r\n                            href: \'/customer/CopyCustomerInfoAndWindow?ids=\' + idValue,\r\n                            id: windowId,\r\n                            el: btn\r\n                        });\r\n                        win2.loaded = false;\r\n\r\n                        btn.attr(\"data-disabled\", \"\");\r\n                        $.common.loading(false);\r\n                        WebOpenWindow();\r\n\r\n                    },\r\n                    error: function (XMLHttpRequest, textStatus, errorThrown) {\r\n                        btn.attr(\"data-disabled\", \"\");\r\n                        $.common.loading(false);\r\n                    }\r\n                });\r\n                return false;\r\n            }\r\n        });\r\n    }\r\n\r\n\r\n    $(function () {\r\n\r\n        $(\".datepicker .input-group-addon\").removeAttr(\'id\');\r\n        $(\'.easyui-datebox\').datebox();\r\n        $(\"#gridPagination select\").addClass(\"form-control\");\r\n        MoveRecord();\r\n        BindCopyButton();\r\n        BindFocus();\r\n        BindBlur();\r\n\r\n        //设置成双层表头\r\n        if ($('#_docType').val() != 'purchaseOrderAdjust') {\r\n\r\n            SetDoubleRowHead();\r\n            //设置双层表头之后，重新调整表头\r\n            ReSetDoubleRowHead();\r\n            RestGridMarginTop();\r\n            RestGridTop();\r\n        } else {\r\n            SetPerpOrderClickEvent({\r\n                ReleasePanel: 'div_Claim',\r\n                ClaimChild: _docType,\r\n                ReleaseChild: 'purchaseOrderAdjust',\r\n                Custom: { 'isByClaimChild': true },\r\n                TableEidt: true, //表格可编辑\r\n                ClickData: function (data) {\r\n                    var _valArr = new Array();\r\n                    StoreReservationHistoryGridObj.setQueryUrlArr();\r\n                    $.each(data.checkDatas, function () {\r\n                        _valArr.push(this.PurchaseOrderId);\r\n                    });\r\n                    if (_valArr.length > 0) {\r\n                        $.ajax({\r\n                            type: 'post',\r\n                            url: jsCtxPath + '/purchaseOrderAdjust/ClickGoodsId',\r\n                            data: { ids: JSON.stringify(_valArr) },\r\n                            datatype: 'json',\r\n                            contentType: \"application/x-www-form-urlencoded; charset=utf-8\",\r\n                            scriptCharset: 'utf-8',\r\n                            error: function (err) {\r\n                                alert(err.status + \":\" + err.statusText);\r\n                            },\r\n                            success: function (_res) {\r\n                                ModJsonp(_res, function (res) {\r\n                                    if (res.IsError == 0) {\r\n                                        $('#div_btngrp').find('button[data-val=\"datamgr\"]').trigger('click');\r\n                                    } else {\r\n                                        var divMessage = $(\"#divEldalorMessageLeftRecordInformation\");\r\n                                        divMessage.html(res.Error).show().delay(1000).hide(100);\r\n                                        return false;\r\n                                    }\r\n                                });\r\n                            }\r\n                        });\r\n                    }\r\n                }\r\n            }, '', function (data) {\r\n\r\n                var btnArray = new Array();\r\n                var remark1Ele = $('#win_purchaseOrderAdjust_search').find('[name=\"remark1\"]');\r\n                remark1Ele.val('');\r\n                btnArray.push({\r\n                    \"text\": \"确定\",\"classStyle\":\"btn-primary\",\r\n                    \"IsWindowClose\": \"true\",\r\n                    'callback': function () {\r\n                        var dialogUnloadResult = false;\r\n                        var _value = remark1Ele.val();\r\n                        if (_value) {\r\n                            var today = new Date();\r\n                            var UpdateDateTime = today.Format(\"yyyy-MM-dd hh:mm\");\r\n                            $.each(data.checkDatas, function () {\r\n                                this.DataInterfaceResult = _value + \",由系统于\" + UpdateDateTime + \"自动取消\";\r\n                                this.IsUpdateDataInterfaceResult = true;\r\n                                this.PageDocumentStatus = 1;\r\n\r\n                            });\r\n                            dialogUnloadResult = true;\r\n                        }\r\n                        return dialogUnloadResult;\r\n                    }\r\n                });\r\n                return { 'btnArray': btnArray };\r\n            });\r\n\r\n        }\r\n\r\n        $(window).resize(function () {\r\n            var interval = 0;\r\n            ReSetDoubleRowHead();\r\n            RestGridMarginTop();\r\n            RestGridTop();\r\n            $(window).setGridWidth($(\".grid-panel\").width(), interval);\r\n        });\r\n\r\n        if (window.pageinfo.docType != 'WorkOrderAdjust' && window.pageinfo.docType != 'FiveMetalOrderAdjust' && window.pageinfo.docType != 'MaterialMetalAdjust' && window.pageinfo.docType != 'FinishedMetalAdjust') {\r\n            $(\"#div_btngrp button\").each(function () {\r\n                var cmd = $(this).attr(\"data-val\");\r\n                switch (cmd) {\r\n                    case \"add\":\r\n                        break;\r\n                }\r\n            });\r\n        }\r\n\r\n        if (window.pageinfo.docType == \'WorkOrderAdjust\') {\r\n            $(\"#div_btngrp button\").each(function () {\r\n                var cmd = $(this).attr(\"data-val\");\r\n                switch (cmd) {\r\n                    case \"add\":\r\n                        break;\r\n                }\r\n            });\r\n            $(\"#workOrderAssociatedOrderAdjust\").hide();\r\n        }\r\n\r\n        var var_array = [\r\n            { \"field\": \"title\", \"mask\": \"<a href=\'/customer/ViewText?callback=?IsWindow=1&var_what=\" + window.pageinfo.docType + \"&ids=\" + $.common.getCurrentSelectInfo().data.Id + \"\'>\" + $.common.getCurrentSelectInfo().data.IdHtml + \" \'");

#line 159 "..\..\Views\Customer\Index.cshtml"
                                                                                                                                                                                                                                                                                                                                                                    Write(Html.Raw(bllCompanyInfo.GetGridDesign().ViewName));

#line default
#line hidden
WriteLiteral("\'</a>\" }\r\n            , {\"action\": \"NormalControl.Hide\",\"isHide\": true}\r\n        ];\r\n        Eldalor.applyGridSettings(var_array, function () {\r\n            if (window.pageinfo.docType == \'initialInventoryReceive\') {\r\n                $(\"input[name=\'InDocDateren\']\").removeAttr(\"name\");\r\n            }\r\n        });\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

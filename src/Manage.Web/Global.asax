<%@ Application Inherits="ASP.global_asax" ClassName="Manage.Web.Global" Language="C#" %>

namespace Manage.Web.ViewModels
{
    /// <summary>The model the dialog views declare; they read nothing of it.</summary>
    public class AccessuserFormModel
    {
    }
}

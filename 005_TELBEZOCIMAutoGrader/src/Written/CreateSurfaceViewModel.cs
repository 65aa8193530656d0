// Written from its caller: CreateSurfaceWindow (003) creates it and makes it the window's DataContext; the window's
// combo boxes bind to nothing and no caller reads a member, so it holds none.
namespace TELBEZO.CIM.AutoGrader.ViewModels
{
    /// <summary>
    /// The view model of the Create Surface window.
    /// </summary>
    public class CreateSurfaceViewModel
    {
    }
}

/*
 * Three boundary choices: don't create, create and update, or create without updating; DontCreate
 * is the default 0.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader
{
    public enum SurfaceBoundaryCreationEnum
    {
        [Description("Don't create")]
        DontCreate,
        [Description("Create and update")]
        CreateAndUpdate,
        [Description("Create, don't update")]
        CreateDontUpdate
    }
}

/*
 * Holds one category record as plain settable values (its own ID, a settings GUID, a name, a
 * hosting ID and a parent ID) plus a child list of the same type, so categories can be linked both
 * by parent ID and by direct nesting. Setters store whatever they are given without checks. Every
 * accessor and the constructor are marked NoInlining, so the JIT keeps each one as a separate call
 * rather than inlining it.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    using System;

    using global::TELBEZO.Util;
    using global::TELBEZO.Wpf.Shared.Collections;

    public class FamilyPreviewGeneratorCategory
    {
        int id;
        Guid settingsId;
        /// <summary>
        /// Not set by the constructor, so Name reads null until assigned, unlike the view angle's
        /// name, which starts empty.
        /// </summary>
        string name;
        int hostingId;
        int parentCategoryId;

        /// <summary>
        /// Created once in the constructor and never replaced; SubCategories has no setter, so
        /// callers change the children by editing this one instance.
        /// </summary>
        readonly ObservableRangeCollection<FamilyPreviewGeneratorCategory> subCategories;

        public int ID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.id; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.id = value; 
            } 
        }

        public Guid SettingsID 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.settingsId; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.settingsId = value; 
            } 
        }

        public string Name 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.name; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.name = value; 
            } 
        }

        public int HostingID 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.hostingId; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.hostingId = value; 
            } 
        }

        public int ParentCategoryID 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.parentCategoryId; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.parentCategoryId = value; 
            } 
        }

        public ObservableRangeCollection<FamilyPreviewGeneratorCategory> SubCategories 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.subCategories; 
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyPreviewGeneratorCategory()
        {
            // Defaults to -1 instead of 0, so a new category does not point at a category with ID
            // 0 as its parent until a parent is assigned.
            this.parentCategoryId = -1;
            this.subCategories = new ObservableRangeCollection<FamilyPreviewGeneratorCategory>();
        }                
    }
}

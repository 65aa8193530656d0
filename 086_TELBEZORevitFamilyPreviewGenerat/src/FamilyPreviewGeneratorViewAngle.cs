/*
 * Pairs an integer view angle with a name, both stored as given without checks; every accessor and
 * the constructor are marked NoInlining.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class FamilyPreviewGeneratorViewAngle
    {
        int viewAngle;
        string name;

        public int ViewAngle 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                return this.viewAngle; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                this.viewAngle = value; 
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyPreviewGeneratorViewAngle()
        {
            // Name starts as an empty string rather than null, so a fresh instance yields text
            // without a null check, while ViewAngle keeps its default of 0.
            this.name = string.Empty;
        }        
    }
}

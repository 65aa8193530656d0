/*
 * Bundles a plan view's level, phase, optional view and view type with a required key; only the
 * key can change after construction.
 */
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    internal class PlanViewData
    {
        internal Level Level { get; private set; }

        internal Phase Phase { get; private set; }

        internal View View { get; private set; }

        internal ViewType ViewType { get; private set; }

        internal string Key { get; set; }

        internal PlanViewData(Level level, Phase phase, View view, ViewType viewType, string containsKey)
        {
            if (level == null)
            {
                throw new ArgumentNullException("level");
            }

            if (phase == null)
            {
                throw new ArgumentNullException("phase");
            }

            // Keys that are empty or only whitespace are rejected, not just null.
            if (string.IsNullOrWhiteSpace(containsKey))
            {
                throw new ArgumentNullException("containsKey");
            }

            Level = level;
            Phase = phase;
            // The view is not null-checked, unlike level and phase, so it may be null.
            View = view;
            ViewType = viewType;
            Key = containsKey;
        }
    }
}

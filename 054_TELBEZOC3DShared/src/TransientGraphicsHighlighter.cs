/*
 * Keeps a list of entities shown as transient graphics in the current AutoCAD transient manager,
 * so they can be drawn over the drawing and removed later, the newest one alone or all at once.
 * HighlightRegion can recolor an entity, then registers it with the transient manager and appends
 * it to the list, while the two clear methods erase and dispose entries. Entities are disposed
 * when erased, so the list owns each one from the moment it is added.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;


namespace TELBEZO.C3D.Shared
{
    public class TransientGraphicsHighlighter
    {
        #region Private Fields

        /// <summary>
        /// Entities in the order they were added, so the last element is the newest; Dispose sets
        /// this to null, and a later HighlightRegion creates a new list.
        /// </summary>
        private DBObjectCollection m_transients;
        /// <summary>
        /// Used by every AddTransient call, so changing it affects only entities added afterwards.
        /// </summary>
        private TransientDrawingMode m_TransientDrawingMode;

        #endregion


        #region Constructor

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransientGraphicsHighlighter()
        {
            m_transients = new DBObjectCollection();
            m_TransientDrawingMode = TransientDrawingMode.DirectShortTerm;
        }

        #endregion


        #region Public Properties

        public TransientDrawingMode TransientDrawingMode
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_TransientDrawingMode; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_TransientDrawingMode = value; }
        }

		#endregion


		#region Public Methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void HighlightRegion(Entity entity, int? colorIndex = null,
            LineWeight? lineWeight = null)
        {
            if (entity == null) return;

            // Any exception, from UpgradeOpen, the property writes or AddTransient, is swallowed,
            // and the entity is then left out of the list.
            try
            {
                // Color and lineweight are written to the entity passed in, not to a copy, so it
                // must be open for write first.
                if (!entity.IsWriteEnabled)
                    entity.UpgradeOpen();

                if (colorIndex.HasValue)
                    entity.ColorIndex = colorIndex.Value;

                if (lineWeight.HasValue)
                    entity.LineWeight = lineWeight.Value;

                if (m_transients == null)
                    m_transients = new DBObjectCollection();

                if (m_transients != null)
                {
                    var ints = new IntegerCollection();

                    TransientManager.CurrentTransientManager.AddTransient(entity,
                        TransientDrawingMode, 128, ints);

                    // Added only after AddTransient returns, so each list entry has a transient to
                    // erase.
                    m_transients.Add(entity);
                }
            }
            catch { }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearTransientGraphics()
        {
            if (m_transients != null && m_transients.Count > 0)
            {
                TransientManager tm = TransientManager.CurrentTransientManager;
                IntegerCollection ints = new IntegerCollection();

                foreach (DBObject obj in m_transients)
                {
                    tm.EraseTransient(obj, ints);
                    // Callers must not use an entity they gave to HighlightRegion after it has
                    // been cleared here.
                    obj.Dispose();
                }

                m_transients.Clear();
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearLastTransientGraphics()
        {
            if (m_transients != null && m_transients.Count > 0)
            {
                // The newest entry, e.g. with three entities the one at index 2, is removed and
                // the others stay drawn.
                var indexToDelete = m_transients.Count - 1;
                if (indexToDelete < 0) return;

                TransientManager tm = TransientManager.CurrentTransientManager;
                IntegerCollection ints = new IntegerCollection();
                var obj = m_transients[indexToDelete];
                tm.EraseTransient(obj, ints);
                obj.Dispose();

                m_transients.RemoveAt(indexToDelete);
            }
        }

		#endregion


		#region IDisposable

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            ClearTransientGraphics();
            m_transients = null;
        }

        #endregion
    }
}

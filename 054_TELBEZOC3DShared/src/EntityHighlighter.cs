/*
 * Turns the on-screen highlight of AutoCAD entities on or off. It either opens each id of a
 * collection inside one transaction, or acts on an entity the caller already holds. Both paths
 * require prior authentication and refresh the editor display afterwards.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.Shared
{
    public class EntityHighlighter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHighlight(ObjectIdCollection objectIdCollection, bool highlight)
        {
            Authenticator.Authenticate();

            // A null or empty collection returns before any transaction starts, so the screen is
            // not refreshed either.
            if (objectIdCollection == null || objectIdCollection.Count <= 0)
            {
                return;
            }

            using (Transaction transaction = Common.Db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId objId in objectIdCollection)
                {
                    try
                    {
                        // Erased objects are not opened, objects on locked layers are, and ids
                        // that are not entities are skipped. Any failure for one id is swallowed
                        // so the remaining ids are still processed.
                        if (!(transaction.GetObject(objId, OpenMode.ForRead, false, true) is Entity entity))
                        {
                            continue;
                        }

                        if (highlight)
                        {
                            entity.Highlight();
                        }
                        else
                        {
                            entity.Unhighlight();
                        }

                        entity.Dispose();
                    }
                    catch
                    {
                        // ignored
                    }
                }

                transaction.Commit();
            }

            Common.Editor.UpdateScreen();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHighlight(Entity entity, bool highlight)
        {
            Authenticator.Authenticate();

            if (entity == null)
            {
                return;
            }

            if (highlight)
            {
                entity.Highlight();
            }
            else
            {
                entity.Unhighlight();
            }

            Common.Editor.UpdateScreen();
        }
    }
}

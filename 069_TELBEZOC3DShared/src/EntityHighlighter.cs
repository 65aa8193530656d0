/*
 * Turns entity highlighting on or off, either for one open entity or for ids opened in a single
 * transaction, then redraws the screen; both paths need prior authentication.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.Shared
{
	public class EntityHighlighter
	{
		public void SetHighlight(ObjectIdCollection objectIdCollection, bool highlight)
		{
			Authenticator.EnsureAuthenticated();

			// Null or empty input returns before any transaction or redraw.
			if (objectIdCollection == null || objectIdCollection.Count <= 0)
				return;

			using (var transaction = Common.GetDatabase().TransactionManager.StartTransaction())
			{
				foreach (ObjectId item in objectIdCollection)
				{
					try
					{
						// Erased objects are not opened, but entities on locked layers are;
						// non-entities are skipped, and any failure is swallowed so the remaining
						// ids still get processed.
						var entity = transaction.GetObject(item, OpenMode.ForRead, false, true) as Entity;
						if (entity == null) continue;

						if (highlight)
							entity.Highlight();
						else
							entity.Unhighlight();

						entity.Dispose();
					}
					catch
					{
					}
				}

				transaction.Commit();
			}

			Common.GetEditor().UpdateScreen();
		}

		public void SetHighlight(Entity entity, bool highlight)
		{
			Authenticator.EnsureAuthenticated();

			if (entity == null)
				return;

			if (highlight)
				entity.Highlight();
			else
				entity.Unhighlight();

			Common.GetEditor().UpdateScreen();
		}
	}
}

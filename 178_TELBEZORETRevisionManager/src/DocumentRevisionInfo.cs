/*
 * Builds a labelled snapshot of a Revit document's sheets and revisions. It wraps every ViewSheet
 * as SheetData and every Revision as RevisionData, handing each revision the full cloud and sheet
 * lists, then lets each sheet apply the finished revision list. It then refreshes each cloud
 * visibility's included state. For a non-linked document this happens inside a transaction that
 * unhides the clouds and is always rolled back, and a linked document is refreshed directly.
 * Refreshing stops once three seconds have passed since a given start time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit;

namespace TELBEZO.RET.RevisionManager
{
	internal class DocumentRevisionInfo
	{
		internal string Label;

		internal List<RevisionData> Revisions;

		internal List<SheetData> Sheets;

		internal DocumentRevisionInfo(Document document, string label)
		{
			Revisions = new List<RevisionData>();
			Sheets = new List<SheetData>();
			Label = label;
			foreach (ViewSheet sheet in document.GetElementsByAnyOfClasses(typeof(ViewSheet)))
			{
				Sheets.Add(new SheetData(this, sheet));
			}
			// Clouds are collected once and shared with every RevisionData so each revision can
			// pick out its own.
			List<RevisionCloud> clouds = document.GetElementsByAnyOfClasses(typeof(RevisionCloud)).Cast<RevisionCloud>().ToList();
			foreach (Autodesk.Revit.DB.Revision revision in document.GetElementsByAnyOfClasses(typeof(Autodesk.Revit.DB.Revision)))
			{
				RevisionData revisionData = new RevisionData(this, revision, clouds, Sheets);
				Revisions.Add(revisionData);
			}
			// Sheets apply revisions only after the loop above, because ApplyRevisions needs the
			// complete revision list.
			Sheets.ForEach(delegate (SheetData s)
			{
				s.ApplyRevisions(document, Revisions);
			});
			// The time budget for refreshing is measured from
			// RevisionManager.StartupRetrievalTime.
			UnhideRevisionClouds(document, RevisionManager.StartupRetrievalTime);
		}

		internal bool IsStandardLabel()
		{
			// True only when Label exactly equals this resource string.
			if (Label != ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2198))
			{
				return false;
			}
			return true;
		}

		internal bool AllCloudsPass()
		{
			// This is an AND over the clouds that are not excluded. With no such clouds the result
			// stays true.
			bool flag = true;
			foreach (RevisionData revision in Revisions)
			{
				foreach (RevisionCloudData cloud in from rcd in revision.GetClouds()
					where !rcd.GetIsExcluded()
					select rcd)
				{
					flag = (flag && cloud.AreAllVisible());
				}
			}
			return flag;
		}

		public override string ToString()
		{
			return Label;
		}

		internal void UnhideRevisionClouds(Document document, System.DateTime beginTime)
		{
			List<ElementId> cloudIds = new List<ElementId>();
			List<ElementId> viewIds = new List<ElementId>();
			foreach (RevisionData revision in Revisions)
			{
				foreach (RevisionCloudData cloud in revision.GetClouds())
				{
					cloudIds.Add(cloud.Id);
					foreach (RevisionCloudVisibilityInViewAndSheet visibility in cloud.GetVisibilities())
					{
						viewIds.Add(visibility.GetViewId());
					}
				}
			}
			// Duplicates are removed so each view is unhidden only once, even when several clouds
			// share it.
			viewIds = viewIds.Distinct().ToList();
			// A linked document is refreshed from its current state with no transaction.
			if (document.IsLinked)
			{
				RefreshCloudVisibilities(document, beginTime);
				return;
			}
			using (Transaction transaction = new Transaction(document))
			{
				transaction.Start(ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2232));
				foreach (ElementId viewId in viewIds)
				{
					(document.GetElement(viewId) as View).UnhideElements(cloudIds);
				}
				// Regenerating makes the unhide take effect before the refresh reads visibility.
				document.Regenerate();
				RefreshCloudVisibilities(document, beginTime);
				// The refresh runs before the rollback, so it sees the clouds unhidden. The
				// rollback then discards the unhide, leaving the model unchanged.
				transaction.RollBack();
			}
		}

		private void RefreshCloudVisibilities(Document document, System.DateTime beginTime)
		{
			foreach (RevisionData revision in Revisions)
			{
				foreach (RevisionCloudData cloud in revision.GetClouds())
				{
					// Excluded clouds are skipped, as are ids that no longer resolve to a
					// RevisionCloud.
					if (cloud.GetIsExcluded() || !(document.GetElement(cloud.Id) is RevisionCloud element))
					{
						continue;
					}
					foreach (RevisionCloudVisibilityInViewAndSheet visibility in cloud.GetVisibilities())
					{
						// The break leaves only this cloud's loop. Once three seconds have passed,
						// every later cloud also breaks on its first visibility, so those
						// visibilities keep their earlier state. For example, with a start of
						// 10:00:00, nothing is refreshed from 10:00:03 on.
						if ((DateTime.Now - beginTime).TotalSeconds >= 3.0)
						{
							break;
						}
						visibility.RefreshIncludedState(element);
					}
				}
			}
		}
	}
}

/*
 * Tracks the links walked from a starting level point and decides whether they fork.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	partial class BranchedPath
	{
		internal LevelPoint StartLevelPoint;
		internal string LevelPointsConnectionsString;
		internal List<LoadedPointLink> CurrentLevelPointConnections;

		internal BranchedPath(LevelPoint startLevelPoint)
		{
			LevelPointsConnectionsString = string.Empty;
			StartLevelPoint = startLevelPoint;
			CurrentLevelPointConnections = new List<LoadedPointLink>();
		}

		internal bool IsCurrentLevelPointABranch
		{
			get
			{
				// Counts how many links touch each point, which is each point's degree among the
				// current connections.
				Dictionary<LevelPoint, int> AllLevelConnectedPoints = new Dictionary<LevelPoint, int>();
				foreach (LoadedPointLink loadedPointLink in CurrentLevelPointConnections)
				{
					if (AllLevelConnectedPoints.ContainsKey(loadedPointLink.LoadedPointConnection.StartPoint))
						AllLevelConnectedPoints[loadedPointLink.LoadedPointConnection.StartPoint]++;
					else
						AllLevelConnectedPoints.Add(loadedPointLink.LoadedPointConnection.StartPoint, 1);

					if (AllLevelConnectedPoints.ContainsKey(loadedPointLink.LoadedPointConnection.EndPoint))
						AllLevelConnectedPoints[loadedPointLink.LoadedPointConnection.EndPoint]++;
					else
						AllLevelConnectedPoints.Add(loadedPointLink.LoadedPointConnection.EndPoint, 1);
				}

				// The start point must appear in at least one link, or the indexer throws. For
				// links A-B, B-C and B-D with start A, the counts are A1, B3, C1 and D1, so A is
				// an end and B exceeds 2, giving true. With start B the count is 3 and the result
				// is false.
				if (AllLevelConnectedPoints[StartLevelPoint] == 1)
				{
					return AllLevelConnectedPoints.Values.Count(v => v > 2) > 0;
				}
				else
					return false;
			}
		}
	}
}

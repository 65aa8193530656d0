/*
 * Saves two lists of comparison node trees to a text file and reloads them. Save writes a header
 * line before each list, then AddLine flattens each tree depth-first into lines of the form
 * level|fields, with the fields joined by the bell character. Load reads the lines back in order,
 * switching the target list at each header and rebuilding parent links from the level.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.ModelCompare
{
	public class ComparisonResult
	{
		public List<ComparisonNode> GeneralComparisonNodes;
		public List<ComparisonNode> ElementComparisonNodes;
		public ComparisonResult()
		{
			GeneralComparisonNodes = new List<ComparisonNode>();
			ElementComparisonNodes = new List<ComparisonNode>();
		}

		public void Save(string filePath)
		{
			List<string> resultInsightNodeLines = new List<string>();
			resultInsightNodeLines.Add("GeneralCompare");
			foreach (ComparisonNode node in GeneralComparisonNodes)
			{
				AddLine(resultInsightNodeLines, node, 0);
			}

			resultInsightNodeLines.Add("ElementByElementCompare");
			foreach (ComparisonNode node in ElementComparisonNodes)
			{
				AddLine(resultInsightNodeLines, node, 0);
			}

			File.WriteAllLines(filePath, resultInsightNodeLines);
		}

		public static ComparisonResult Load(string filePath)
		{
			ComparisonResult comparisonResult = new ComparisonResult();
			string[] allLines = File.ReadAllLines(filePath);

			List<ComparisonNode> parentNodes = new List<ComparisonNode>();
			// Holds the last node read at each depth, so a level n line attaches to the most
			// recent level n-1 node; depths must stay between 0 and 4.
			ComparisonNode[] allNodes = new ComparisonNode[5];
			foreach (string line in allLines)
			{
				if (string.Equals(line, "GeneralCompare"))
				{
					parentNodes = comparisonResult.GeneralComparisonNodes;
				}
				else if (string.Equals(line, "ElementByElementCompare"))
				{
					parentNodes = comparisonResult.ElementComparisonNodes;
				}
				else
				{
					// Only the first character is parsed, so levels are single digits; for example
					// "2|..." gives level 2.
					int level = Convert.ToInt32(line.Substring(0, 1));
					// Substring(2) starts just past the '|' written by AddLine, so the
					// fields are read whole on load.
					ComparisonNode currentNode = new ComparisonNode(line.Substring(2), '\a');
					allNodes[level] = currentNode;
					if (level == 0)
					{
						parentNodes.Add(currentNode);
					}
					else
					{
						allNodes[level - 1].Nodes.Add(currentNode);
					}
				}
			}

			return comparisonResult;
		}

		private void AddLine(List<string> lines, ComparisonNode node, int level)
		{
			// Pre-order recursion writes each child after its parent, which Load relies on to find
			// the parent.
			lines.Add(string.Format("{0}|{1}", level, node.GetAllNodeValuesInString('\a')));

			foreach (ComparisonNode subNode in node.Nodes)
			{
				AddLine(lines, subNode, level + 1);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// This class acts as the main data node to store a single ComparisonNode info
	///  a single ComparisonNode info can be both a parent and a child node within the entire tree structure
	/// </summary>
	public partial class ComparisonNode
	{
		#region Node Data
		private string m_Title;
		/// <summary>
		/// This property stores the title of a single ComparisonNode info;
		/// the difference between Title and Identifier is that 
		/// Title could sometimes be the same between differnet nodes
		/// </summary>
		public string Title { get { return m_Title; } set { m_Title = value; } }
		/// <summary>
		/// This property stores the identifier of a single ComparisonNode info
		/// </summary>
		public string Identifier;
		/// <summary>
		/// This property stores the value of a specific parameter of a revit element in the LEFT model
		/// </summary>
		public string LeftValue;
		/// <summary>
		///  This property stores the value of a specific parameter of a revit element in the RIGHT model
		/// </summary>
		public string RightValue;
		/// <summary>
		///  This property stores the comparison result of a parameter of a revit element between two models
		/// </summary>
		public string ComparisonResult;
		#endregion Node Data

		/// <summary>
		/// This property stores children ComparisonNodes of the current node
		/// </summary>
		List<ComparisonNode> m_Nodes = null;
		public List<ComparisonNode> Nodes { get { return m_Nodes; } set { m_Nodes = value; } }

		/// <summary>
		/// This property store a value, if it is a valid int, 
		/// it represent the Revit Element Id in the dashboard, 
		/// derived from the identifier property above
		/// </summary>
		[XmlIgnore]
		public int Id
		{
			get
			{
				int id = -1;
				// Any Identifier that is not a whole int, including empty, yields -1.
				if (int.TryParse(Identifier, out id))
					return id;

				return -1;
			}
		}

		/// <summary>
		/// This property stores the FamilyType RevitElementId. 
		/// It is initialized to -1, which means it's no valide id.
		/// </summary>
		public int FamilyTypeElementId;

		/// <summary>
		/// This property stores a list of related Materials RevitElementIds
		/// </summary>
		public List<int> MaterialElementIds;

		/// <summary>
		/// This property stores the LevelId RevitElementId. 
		/// It is initialized to -1, which means it's no valide id.
		/// </summary>
		public int LevelElementId;

		/// <summary>
		/// This property stores the Category Id
		/// </summary>
		public int CategoryId;

		/// <summary>
		/// These properties store BoundingBox data of a Revit Element
		/// </summary>
		public double BoundingBoxMaxX;
		public double BoundingBoxMaxY;
		public double BoundingBoxMaxZ;
		public double BoundingBoxMinX;
		public double BoundingBoxMinY;
		public double BoundingBoxMinZ;

		/// <summary>
		/// All nodes start with empty strings, empty lists and -1 ids.
		/// </summary>
		public ComparisonNode()
		{
			#region Initialize node info
			InitializeNodeInfo();
			#endregion Initializing
		}

		/// <summary>
		/// Resets every field to its empty default, replacing the child and material lists with new
		/// empty ones.
		/// </summary>
		public void InitializeNodeInfo()
		{
			Title = string.Empty;
			Identifier = string.Empty;
			LeftValue = string.Empty;
			RightValue = string.Empty;
			ComparisonResult = string.Empty;
			Nodes = new List<ComparisonNode>();

			FamilyTypeElementId = -1;
			MaterialElementIds = new List<int>();
			LevelElementId = -1;
			CategoryId = -1;

			// Max starts at -1e+32 and Min at 1e+32, so the box starts inverted (min above max)
			// until real extents are assigned.
			BoundingBoxMaxX = -1e+32;
			BoundingBoxMaxY = -1e+32;
			BoundingBoxMaxZ = -1e+32;

			BoundingBoxMinX = 1e+32;
			BoundingBoxMinY = 1e+32;
			BoundingBoxMinZ = 1e+32;
		}

		public ComparisonNode(string nodeTitle, string identifier, string value1, string comparisonResult, string value2)
		{
			#region Initialize node info
			InitializeNodeInfo();

			Title = nodeTitle;
			Identifier = identifier;
			LeftValue = value1;
			ComparisonResult = comparisonResult;
			RightValue = value2;
			#endregion Initializing
		}

		public string[] GetNodeDisplayValueArray()
		{
			// Order matches the display columns: title, id, left, result, right.
			string[] allValuesArray = new string[] { Title, Identifier, LeftValue, ComparisonResult, RightValue };

			return allValuesArray;
		}

		public string GetAllNodeValuesInString(char separator)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Title);
			sb.Append(separator + Identifier);
			sb.Append(separator + LeftValue);
			sb.Append(separator + ComparisonResult);
			sb.Append(separator + RightValue);
			sb.Append(separator + CategoryId.ToString());
			sb.Append(separator + FamilyTypeElementId.ToString());
			sb.Append(separator + LevelElementId.ToString());
			sb.Append(separator + BoundingBoxMaxX.ToString());
			sb.Append(separator + BoundingBoxMaxY.ToString());
			sb.Append(separator + BoundingBoxMaxZ.ToString());
			sb.Append(separator + BoundingBoxMinX.ToString());
			sb.Append(separator + BoundingBoxMinY.ToString());
			sb.Append(separator + BoundingBoxMinZ.ToString());

			StringBuilder materialIds = new StringBuilder();
			foreach (int id in MaterialElementIds)
			{
				// Material ids are tab-joined inside the last field, leaving a trailing tab; the
				// parser skips empty pieces via TryParse.
				materialIds.Append(id.ToString() + @"	");
			}
			sb.Append(separator);
			sb.Append(materialIds);

			// Line breaks inside any value become spaces so one node always stays on one line,
			// which Load relies on when reading the file line by line.
			return sb.ToString().Replace('\r', ' ').Replace('\n', ' ');
		}

		public ComparisonNode(string stringToParse, char separator)
		{
			#region Initialize node info
			InitializeNodeInfo();
			#endregion Initializing
			// Field order must match GetAllNodeValuesInString exactly; fewer than 15 fields throws
			// IndexOutOfRangeException, and a separator inside a value shifts every later field.
			string[] nodeValues = stringToParse.Split(separator);

			Title = nodeValues[0];
			Identifier = nodeValues[1];
			LeftValue = nodeValues[2];
			ComparisonResult = nodeValues[3];
			RightValue = nodeValues[4];
			CategoryId = Convert.ToInt32(nodeValues[5]);
			FamilyTypeElementId = Convert.ToInt32(nodeValues[6]);
			LevelElementId = Convert.ToInt32(nodeValues[7]);

			BoundingBoxMaxX = Convert.ToDouble(nodeValues[8]);
			BoundingBoxMaxY = Convert.ToDouble(nodeValues[9]);
			BoundingBoxMaxZ = Convert.ToDouble(nodeValues[10]);

			BoundingBoxMinX = Convert.ToDouble(nodeValues[11]);
			BoundingBoxMinY = Convert.ToDouble(nodeValues[12]);
			BoundingBoxMinZ = Convert.ToDouble(nodeValues[13]);

			string materialIdsString = nodeValues[14];
			if (!string.IsNullOrWhiteSpace(materialIdsString))
			{
				foreach (string materialId in materialIdsString.Split('\t'))
				{
					int material;
					if (int.TryParse(materialId, out material))
					{
						MaterialElementIds.Add(material);
					}
				}
			}
		}

		public ComparisonNode Copy()
		{
			ComparisonNode copyNode = new ComparisonNode();

			copyNode.Title = this.Title;
			copyNode.Identifier = this.Identifier;
			copyNode.LeftValue = this.LeftValue;
			copyNode.ComparisonResult = this.ComparisonResult;
			copyNode.RightValue = this.RightValue;
			copyNode.CategoryId = this.CategoryId;
			copyNode.FamilyTypeElementId = this.FamilyTypeElementId;
			copyNode.LevelElementId = this.LevelElementId;

			copyNode.BoundingBoxMaxX = this.BoundingBoxMaxX;
			copyNode.BoundingBoxMaxY = this.BoundingBoxMaxY;
			copyNode.BoundingBoxMaxZ = this.BoundingBoxMaxZ;

			copyNode.BoundingBoxMinX = this.BoundingBoxMinX;
			copyNode.BoundingBoxMinY = this.BoundingBoxMinY;
			copyNode.BoundingBoxMinZ = this.BoundingBoxMinZ;

			// The material id list is shared, not copied: adding an id to the copy also changes
			// the original.
			copyNode.MaterialElementIds = this.MaterialElementIds;

			// Children are copied recursively, so the whole subtree is duplicated.
			foreach (ComparisonNode node in Nodes)
			{
				copyNode.Nodes.Add(node.Copy());
			}

			return copyNode;
		}
	}
}

/*
 * Keeps two XML-serializable data classes for a sheet generator that runs inside AutoCAD.
 * SheetGeneratorEntityData links an entity to an alignment, a profile view and a related entity,
 * and carries a type tag. It stores each link as a raw long handle and marks unset links with the
 * handle value of ObjectId.Null. It writes itself to XML and reads itself back with XmlSerializer,
 * and it passes its alignment handle to SheetGenerator for lookup. UpdateLayoutsSettings adds a
 * start layout name, a station range, a block source and a plan flag to LayoutsSettings, and it
 * checks that the required text values are filled in before the base settings are accepted.
 */
using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using AutoCADDocument = Autodesk.AutoCAD.ApplicationServices.Document;
using AutoCADObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// The handles are plain long fields exposed through public read/write properties, so
	/// XmlSerializer writes them as numbers. Each comparison below matches a handle against
	/// ObjectId.Handle.Value.
	/// </summary>
	[Serializable]
	public class SheetGeneratorEntityData : ISheetGeneratorXData
	{
		//#################################################### Static Fields ####################################################

		#region Static Fields

		static readonly long entityNullHandle;

		#endregion

		//#################################################### Instance Fields ####################################################

		#region Instance Fields

		#region -  Start Backing Fields -

		long alignmentHandle;

		#endregion

		#region -  End Backing Fields -

		long profileViewHandle;

		#endregion

		long entityHandle;
		long relatedEntityHandle;
		SheetGeneratorEntityType type;

		#endregion

		//#################################################### Static Constructors ####################################################

		#region Static Constructors

		static SheetGeneratorEntityData()
		{
			// The sentinel is computed once from ObjectId.Null, and every unset check compares
			// against it rather than against a literal.
			var nullId = AutoCADObjectId.Null;
			entityNullHandle = nullId.Handle.Value;
		}

		#endregion

		//#################################################### Constructors ####################################################

		#region Constructors

		public SheetGeneratorEntityData()
		{
			// Every handle starts at the sentinel. XmlSerializer also calls this constructor
			// before it fills in properties, so a handle element missing from the XML stays unset.
			alignmentHandle = entityNullHandle;
			profileViewHandle = entityNullHandle;
			entityHandle = entityNullHandle;
			relatedEntityHandle = entityNullHandle;
		}

		#endregion

		//#################################################### Public Properties ####################################################

		#region Public Properties

		public long AlignmentHandle
		{
			get
			{
				return this.alignmentHandle;
			}

			set
			{
				this.alignmentHandle = value;
			}
		}

		public long ProfileViewHandle
		{
			get
			{
				return profileViewHandle;
			}

			set
			{
				profileViewHandle = value;
			}
		}

		public long EntityHandle
		{
			get
			{
				return entityHandle;
			}

			set
			{
				entityHandle = value;
			}
		}

		public long RelatedEntityHandle
		{
			get
			{
				return relatedEntityHandle;
			}

			set
			{
				relatedEntityHandle = value;
			}
		}

		public SheetGeneratorEntityType Type
		{
			get
			{
				return type;
			}

			set
			{
				type = value;
			}
		}

		#endregion

		//#################################################### Private Properties ####################################################

		#region Private Properties

		bool HasAlignment { get { return alignmentHandle != entityNullHandle; } }

		/// <summary>
		/// A profile view counts only when an alignment is also set. If a profile view handle is
		/// stored with no alignment, HasProfileView and HasNoProfileView are both false.
		/// </summary>
		bool HasProfileView { get { return HasAlignment && profileViewHandle != entityNullHandle; } }

		bool HasNoProfileView { get { return HasAlignment && profileViewHandle == entityNullHandle; } }

		#endregion

		//#################################################### Internal Methods ####################################################

		#region Internal Methods

		internal bool ProfileViewIdEquals(AutoCADObjectId otherId)
		{
			// Each IdEquals method returns false when its stored handle is unset or otherId is
			// ObjectId.Null, so two unset values never match. Otherwise it compares raw handle
			// values: stored 0x2A3 against an id whose handle is 0x2A3 gives true.
			return HasProfileView && !otherId.Equals(AutoCADObjectId.Null) ? profileViewHandle == otherId.Handle.Value : false;
		}

		internal bool AlignmentIdEquals(AutoCADObjectId otherId)
		{
			return HasAlignment && !otherId.Equals(AutoCADObjectId.Null) ? alignmentHandle == otherId.Handle.Value : false;
		}

		internal bool AlignmentWithoutProfileViewIdEquals(AutoCADObjectId otherId)
		{
			// This returns false for an entry that also has a profile view, even when the
			// alignment handle matches.
			return HasNoProfileView && !otherId.Equals(AutoCADObjectId.Null) ? alignmentHandle == otherId.Handle.Value : false;
		}

		internal bool RelatedEntityIdEquals(AutoCADObjectId otherId)
		{
			// The related entity check does not depend on the alignment or profile view being set.
			return relatedEntityHandle != entityNullHandle && !otherId.Equals(AutoCADObjectId.Null) ? relatedEntityHandle == otherId.Handle.Value : false;
		}

		#endregion

		//#################################################### Public Methods ####################################################

		#region Public Methods

		public string Serialize()
		{
			// A new serializer is built on each call. Deserialize builds its own the same way, so
			// both use the same type mapping.
			XmlSerializer xmlSerializer = CreateSerializer();

			System.IO.TextWriter textWriter = new System.IO.StringWriter();
			// Only public read/write properties are written. The static sentinel is not part of
			// the XML.
			xmlSerializer.Serialize(textWriter, this);

			return textWriter.ToString();
		}

		#endregion

		//#################################################### Internal Methods ####################################################

		#region Internal Methods

		internal static SheetGeneratorEntityData Deserialize(string serializedString)
		{
			XmlSerializer xmlSerializer = CreateSerializer();

			System.IO.TextReader textReader = new System.IO.StringReader(serializedString);
			// If the XML is malformed, XmlSerializer throws InvalidOperationException here.
			return xmlSerializer.Deserialize(textReader) as SheetGeneratorEntityData;
		}

		internal Civil3DAlignment AlignmentAsCivil3DObject(Database database)
		{
			// An unset alignment returns null without calling SheetGenerator. Otherwise the
			// database and the raw handle are passed on for the lookup.
			return alignmentHandle != entityNullHandle ? SheetGenerator.AlignmentAsCivil3DObject(database, alignmentHandle) : null;
		}

		#endregion

		//#################################################### Private Methods ####################################################

		#region Private Methods

		static XmlSerializer CreateSerializer() { return new XmlSerializer(typeof(SheetGeneratorEntityData)); }

		#endregion
	}

	/// <summary>
	/// The stations are kept as strings. IsValid only checks that they are not blank and does not
	/// check that they parse or that start comes before end.
	/// </summary>
	[Serializable]
	public class UpdateLayoutsSettings : LayoutsSettings
	{
		//#################################################### Instance Fields ####################################################

		#region Instance Fields

		#region -  Start Backing Fields -

		string startLayoutName;
		string startStation;
		string endStation;
		string viewshapeAndPrintBlockSource;

		#endregion

		#region -  End Backing Fields -

		/// <summary>
		/// This flag defaults to false, and IsValid does not check it.
		/// </summary>
		bool profileBlockAndLayerSameAsPlan;

		#endregion

		#endregion

		//#################################################### Constructors ####################################################

		#region Constructors

		public UpdateLayoutsSettings()
		{
			// The strings start empty rather than null. IsValid treats null, empty and
			// whitespace-only values alike as missing.
			startLayoutName = "";
			startStation = "";
			endStation = "";
			viewshapeAndPrintBlockSource = "";
		}

		#endregion

		//#################################################### Public Properties ####################################################

		#region Public Properties

		public string StartLayoutName
		{
			get
			{
				return startLayoutName;
			}

			set
			{
				startLayoutName = value;
			}
		}

		public string StartStation
		{
			get
			{
				return startStation;
			}

			set
			{
				startStation = value;
			}
		}

		public string EndStation
		{
			get
			{
				return endStation;
			}

			set
			{
				endStation = value;
			}
		}

		public string ViewshapeAndPrintBlockSource
		{
			get
			{
				return viewshapeAndPrintBlockSource;
			}

			set
			{
				viewshapeAndPrintBlockSource = value;
			}
		}

		public bool ProfileBlockAndLayerSameAsPlan
		{
			get
			{
				return profileBlockAndLayerSameAsPlan;
			}

			set
			{
				profileBlockAndLayerSameAsPlan = value;
			}
		}

		#endregion

		//#################################################### Internal Methods ####################################################

		#region Internal Methods

		internal override bool IsValid(GeneralSettings generalSettings, bool showMessages)
		{
			// The base checks run first, and if they fail these checks are skipped. After that the
			// checks run in order and stop at the first failure, so each call reports at most one
			// message from here.
			if(base.IsValid(generalSettings, showMessages))
			{
				if(string.IsNullOrWhiteSpace(startLayoutName))
				{
					Common.ShowMessage("No start layout name is provided.", showMessages);
					return false;
				}

				if(string.IsNullOrWhiteSpace(startStation))
				{
					Common.ShowMessage("No start station is provided.", showMessages);
					return false;
				}

				if(string.IsNullOrWhiteSpace(endStation))
				{
					Common.ShowMessage("No end station is provided.", showMessages);
					return false;
				}

				// The layout name template comes from the generalSettings argument rather than
				// from this object, so generalSettings must be non-null by the time this line is
				// reached.
				if(string.IsNullOrWhiteSpace(generalSettings.LayoutNameTemplate))
				{
					Common.ShowMessage("No layout label format is provided.", showMessages);
					return false;
				}

				return true;
			}

			return false;
		}

		#endregion
	}
}

/*
 * Wraps one Linetype model for a WPF editor. It exposes the linetype's name, description, scale,
 * preview and segments, and maps editor fields onto named properties of the currently selected
 * segment, such as "Length", "Style" or "Shape File". Most field setters write the segment
 * property, make the segment re-announce its Name, and call CommitChanges. CommitChanges rebuilds
 * the preview, re-raises the validation state and fires CommitEvent. Validation is recomputed on
 * every read of MessageList, and CanCommit and Messages both derive from it. Visibility properties
 * choose which editor panel shows for the selected segment's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows;
using TELBEZO.CIM.LinetypeManager;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.LinetypeManager
{
    partial class ViewModelLinetype : ViewModelBase
    {
        /// <summary>
        /// The wrapped model that nearly every property reads or writes through. The constructor
        /// dereferences it, so a null linetype throws there.
        /// </summary>
        Linetype linetype;
        internal Linetype Linetype { get { return linetype; } }
        /// <summary>
        /// A null preview is also a validation failure; see MessageList.
        /// </summary>
        public BitmapImage PreviewImage { get { return linetype?.PreviewImage; } }

        public double PreviewAspectRatio
        {
            get
            {
                return linetype.PreviewAspectRatio;
            }
            // Raises only PreviewImage, not this property, so bound views refetch the bitmap after
            // the ratio changes.
            set
            {
                linetype.PreviewAspectRatio = value;
                RaisePropertyChanged(nameof(PreviewImage));
            }
        }

        ObservableCollection<ShapeFile> shapefiles;

        public ObservableCollection<ShapeFile> ShapeFiles
        {
            get
            {
                return shapefiles;
            }
            // Replaces the whole collection. If no file's Name equals the selected segment's
            // "Shape File" value, the setter assigns the first file through ShapeFile, which
            // writes into the segment. With no selection the comparison is against null, so no
            // file matches, and the ShapeFile setter then does nothing. First() throws on an empty
            // collection.
            set
            {
                shapefiles = value;
                RaisePropertyChanged(nameof(ShapeFiles));
                if (shapefiles.FirstOrDefault(l => l.Name.Equals(SelectedSegment?.GetSegmentPropertyByName("Shape File")?.Value)) == null)
                {
                    ShapeFile= shapefiles.First();
                }
                RaisePropertyChanged(nameof(ShapeNames));
            }
        }
        /// <summary>
        /// Follows the ShapeFile getter, so with no match it lists the shapes of the first file.
        /// </summary>
        public List<string> ShapeNames => ShapeFile?.ShapeNames;
        public List<double> Scales { get { return LinetypeManager.Scales; } }
        /// <summary>
        /// Stored through the linetype's scale methods; the setter raises only PreviewImage, for
        /// the redrawn preview.
        /// </summary>
        public double Scale
        {
            get { return linetype.GetLinetypeScale(); }
            set
            {
                linetype.SetLinetypeScale(value);
                RaisePropertyChanged(nameof(PreviewImage));
            }
        }

        public string Name
        {
            get { return linetype.Name; }
            // Name validity feeds MessageList, so CanCommit and Messages are re-raised with it.
            set
            {
                linetype.Name = value;
                RaisePropertyChanged(nameof(Name));
                RaisePropertyChanged(nameof(CanCommit));
                RaisePropertyChanged(nameof(Messages));
            }
        }

        public string Description
        {
            get { return linetype.Description; }
            set
            {
                linetype.Description = value;
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(CanCommit));
                RaisePropertyChanged(nameof(Messages));
            }
        }

        /// <summary>
        /// The source for every per-segment property below. Setting it raises no notification of
        /// its own, so dependent properties refresh only when something else raises them.
        /// </summary>
        LinetypeSegment selectedSegment;
        public LinetypeSegment SelectedSegment
        {
            get
            {
                return selectedSegment;
            }
            set
            {
                selectedSegment = value;
            }
        }

        public bool SomethingSelected => SelectedSegment != null;

        public ObservableCollection<LinetypeSegment> Segments
        {
            // Returns the linetype's collection. The CollectionChanged handler attached in the
            // constructor stays on the collection that existed at construction, even after the
            // setter assigns another one.
            get
            {
                return linetype.Segments;
            }
            set
            {
                linetype.Segments = value;
            }
        }

        public Visibility SelectSomethingVisibility
        {
            // Visible only while no segment is selected; collapsed once one is.
            get
            {
                if (SelectedSegment != null)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility LineLengthVisibility
        {
            get
            {
                // With no selection the lifted comparison null == LineOrDot is false, so the panel
                // collapses. The Space, Text and Shape panels below follow the same pattern.
                if (SelectedSegment?.SegmentType == SegmentType.LineOrDot)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility SpaceDistanceVisibility
        {
            get
            {
                if (SelectedSegment?.SegmentType == SegmentType.Space)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility TextControlVisibility
        {
            get
            {
                if (SelectedSegment?.SegmentType == SegmentType.Text)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        public Visibility ShapeControlVisibility
        {
            get
            {
                if (SelectedSegment?.SegmentType == SegmentType.Shape)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Depends on the segment's IsShapeOrText result rather than on its SegmentType.
        /// </summary>
        public Visibility ShapeOrTextControlVisibility
        {
            get
            {
                // Comparing to true maps a null result (no selection) to Collapsed.
                if (SelectedSegment?.IsShapeOrText == true)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Stores the layer names by reference for LayerExists. It also copies the shape files into
        /// a new ObservableCollection, so later changes to the caller's list do not show here.
        /// </summary>
        public ViewModelLinetype(Linetype linetype, List<ShapeFile> shapefiles, List<string> laynames)
        {
            this.shapefiles = new ObservableCollection<ShapeFile>();
            this.linetype = linetype;
            // Any add, remove, move or replace of segments runs CommitChanges, so the preview and
            // validation refresh without a field edit.
            this.linetype.Segments.CollectionChanged += Segments_CollectionChanged;
            layernames = laynames;
            this.shapefiles = new ObservableCollection<ShapeFile>(shapefiles);
               // Removing before adding keeps this instance's handler attached at most once to the
               // progress event.
               ProgressReporter.ProgressEvent -= ReportProgress;
               ProgressReporter.ProgressEvent += ReportProgress;
        }

        void Segments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CommitChanges();
        }

        List<string> layernames;

        /// <summary>
        /// Compares the current Name case-insensitively with the invariant culture, so "Dashed"
        /// matches a layer named "DASHED".
        /// </summary>
        internal bool LayerExists()
        {
            return layernames.Contains(this.Name, StringComparer.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// The preview is rebuilt first, so the PreviewImage notification and the preview check in
        /// MessageList see the new bitmap. CommitEvent fires last, after the validation state has
        /// been re-raised.
        /// </summary>
        internal void CommitChanges()
        {
            linetype?.InitializePreview();
            RaisePropertyChanged(nameof(CanCommit));
            RaisePropertyChanged(nameof(Messages));
            RaisePropertyChanged(nameof(PreviewImage));
            CommitEvent?.Invoke(this, new EventArgs());
        }

        internal event EventHandler CommitEvent;

        /// <summary>
        /// MessageList builds a fresh list on each read, so this reflects the current values
        /// without caching.
        /// </summary>
        public bool CanCommit { get { return MessageList.Count == 0; } }
        public string Messages
        {
            get
            {
                if (MessageList.Count == 0)
                {
                    return string.Empty;
                }
                // For example, an invalid name on a linetype with one segment yields the header, a
                // blank line, "Name is not valid." and then "At least two segments are required.".
                // The header ends with a newline and each message is also preceded by one, which
                // leaves the blank line.
                string ret = "This linetype is not ready for commit" + Environment.NewLine;
                foreach (string message in MessageList)
                {
                    ret += (Environment.NewLine + message);
                }
                return ret;
            }
        }
        public List<string> MessageList
        {
            get
            {
                List<string> retval = new List<string>();
                // The name must be non-blank and match the shared LinetypeNameRegex.
                if (string.IsNullOrWhiteSpace(Name) || !LinetypeManager.LinetypeNameRegex.IsMatch(Name))
                {
                    retval.Add("Name is not valid.");
                }
                // A comma anywhere in the description makes it invalid, just as the Characters
                // setter refuses commas.
                if (string.IsNullOrWhiteSpace(Description) || Description.Contains(','))
                {
                    retval.Add("Description is not valid.");
                }
                if (linetype.Segments.Count< 2)
                {
                    retval.Add("At least two segments are required.");
                }
                // Reading PreviewImage here uses whatever bitmap the last InitializePreview left
                // on the linetype.
                if(PreviewImage == null)
                {
                    retval.Add("Bitmap preview could not be generated.");
                }
                return retval;
            }
        }
        public string Length
        {
            get
            {
                // Null when nothing is selected or when the segment has no "Length" property.
                return SelectedSegment?.GetSegmentPropertyByName("Length")?.Value;
            }
            set
            {
                // When the property is missing the value is dropped, but Length is still raised,
                // so the bound field rereads the stored value and shows the edit as undone.
                var prop = SelectedSegment?.GetSegmentPropertyByName("Length");
                if (prop != null)
                {
                    prop.Value = value;
                    // Views bound to the segment's Name reread it, since the displayed name can
                    // depend on this value.
                    SelectedSegment.RaisePropertyChanged("Name");
                    CommitChanges();
                }
                RaisePropertyChanged(nameof(Length));
            }
        }
        public string Distance
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Distance")?.Value;
            }
            set
            {
                var prop = SelectedSegment?.GetSegmentPropertyByName("Distance");
                if (prop != null)
                {
                    prop.Value = value;
                    SelectedSegment.RaisePropertyChanged("Name");
                    CommitChanges();
                }
                RaisePropertyChanged(nameof(Distance));
            }
        }

        public string Characters
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Characters")?.Value;
            }
            set
            {
                // Blank text or text containing a comma is rejected. For example, "A,B" is not
                // stored, and the notification below makes the field show the old value again.
                if (!string.IsNullOrWhiteSpace(value) && !value.Contains(','))
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Characters");
                    if (prop != null)
                    {
                        prop.Value = value;
                        SelectedSegment.RaisePropertyChanged("Name");
                        CommitChanges();
                    }

                }
                RaisePropertyChanged(nameof(Characters));
            }
        }

        public string TextStyle
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Style")?.Value;
            }
            set
            {
                // The value is upper-cased before the regex check and before storing, so
                // "standard" is saved as "STANDARD".
                if (!string.IsNullOrWhiteSpace(value) && LinetypeManager.LinetypeNameRegex.IsMatch(value.ToUpper()))
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Style");
                    if (prop != null)
                    {
                        prop.Value = value.ToUpper();
                        SelectedSegment.RaisePropertyChanged("Name");
                        CommitChanges();
                    }
                }
                RaisePropertyChanged(nameof(TextStyle));
            }
        }

        public string ShapeName
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Shape Name")?.Value;
            }
            set
            {
                // Unlike the other setters, ShapeName is raised only after a successful store, so
                // rejected empty input gets no revert notification.
                if (!string.IsNullOrEmpty(value))
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Shape Name");
                    if (prop != null)
                    {
                        prop.Value = value;
                        RaisePropertyChanged(nameof(ShapeName));
                        SelectedSegment.RaisePropertyChanged("Name");
                        CommitChanges();
                    }
                }
            }
        }
        public ShapeFile ShapeFile
        {
            get
            {
                // Picks the file whose Name equals the segment's "Shape File" value, falling back
                // to the first file when nothing matches or nothing is selected. This needs a
                // non-empty ShapeFiles list.
                return ShapeFiles.FirstOrDefault(l => l.Name.Equals(SelectedSegment?.GetSegmentPropertyByName("Shape File")?.Value))??ShapeFiles.First();
            }
            set
            {
                var prop = SelectedSegment?.GetSegmentPropertyByName("Shape File");
                if (prop != null)
                {
                    // The file name is stored before the shape check, so reads during the
                    // ShapeName assignment already see the new file.
                    prop.Value = value.Name;
                    // If the current shape is not in the new file, it is reset to the file's first
                    // shape through the ShapeName setter, which commits for a non-empty name.
                    // Otherwise the change is committed here, so either branch normally ends in
                    // one commit.
                    if (!value.ShapeNames.Contains(ShapeName))
                    {
                        ShapeName = value.ShapeNames.First();
                    }
                    else
                    {
                        CommitChanges();
                    }
                    SelectedSegment.RaisePropertyChanged("Name");
                    RaisePropertyChanged(nameof(ShapeNames));
                    RaisePropertyChanged(nameof(ShapeFile));
                }
            }
        }

        public string XOffset
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("X-Offset")?.Value;
            }
            set
            {
                // Unlike Length, the offset, size and rotation setters commit even when the
                // property is missing, and they do not make the segment re-announce its Name.
                var prop = SelectedSegment?.GetSegmentPropertyByName("X-Offset");
                if (prop != null)
                {
                    prop.Value = value;
                }
                RaisePropertyChanged(nameof(XOffset));
                CommitChanges();
            }
        }
        public string YOffset
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Y-Offset")?.Value;
            }
            set
            {
                var prop = SelectedSegment?.GetSegmentPropertyByName("Y-Offset");
                if (prop != null)
                {
                    prop.Value = value;
                }
                RaisePropertyChanged(nameof(YOffset));
                CommitChanges();
            }
        }
        public string Size
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Size")?.Value;
            }
            set
            {
                var prop = SelectedSegment?.GetSegmentPropertyByName("Size");
                if (prop != null)
                {
                    prop.Value = value;
                }
                RaisePropertyChanged(nameof(Size));
                CommitChanges();
            }
        }


        public string Rotation
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Rotation")?.Value;
            }
            set
            {
                var prop = SelectedSegment?.GetSegmentPropertyByName("Rotation");
                if (prop != null)
                {
                    prop.Value = value;
                }
                RaisePropertyChanged(nameof(Rotation));
                CommitChanges();
            }
        }

        public bool IsPlanReadable
        {
            get
            {
                // IsPlanReadable, IsRelativeToLine and IsAbsolute act as a radio group over the
                // one "Multiple Format" property, using the MultiplierModes entries keyed "1", "2"
                // and "3". The string comparison uses ==, which compares values for strings.
                return SelectedSegment?.GetSegmentPropertyByName("Multiple Format")?.Value == LinetypeManager.MultiplierModes["1"];
            }
            set
            {
                // A false value is ignored; a flag is cleared only by setting another one true.
                // Only the flag being set is re-raised here, not the other two.
                if (value)
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Multiple Format");
                    if (prop != null)
                    {
                        prop.Value = LinetypeManager.MultiplierModes["1"];
                        RaisePropertyChanged(nameof(IsPlanReadable));
                        CommitChanges();
                    }
                }
            }
        }

        public bool IsRelativeToLine
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Multiple Format")?.Value == LinetypeManager.MultiplierModes["2"];
            }
            set
            {
                if (value)
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Multiple Format");
                    if (prop != null)
                    {
                        prop.Value = LinetypeManager.MultiplierModes["2"];
                        RaisePropertyChanged(nameof(IsRelativeToLine));
                        CommitChanges();
                    }
                }
            }
        }
        public bool IsAbsolute
        {
            get
            {
                return SelectedSegment?.GetSegmentPropertyByName("Multiple Format")?.Value == LinetypeManager.MultiplierModes["3"];
            }
            set
            {
                if (value)
                {
                    var prop = SelectedSegment?.GetSegmentPropertyByName("Multiple Format");
                    if (prop != null)
                    {
                        prop.Value = LinetypeManager.MultiplierModes["3"];
                        RaisePropertyChanged(nameof(IsAbsolute));
                        CommitChanges();
                    }
                }
            }
        }

        public bool CanProcessShapes
        {
            get
            {
                // True when at least one shape file is loaded. The ShapeFile getter and the
                // ShapeFiles setter call First(), which needs a non-empty list.
                return shapefiles != null && shapefiles.Count > 0;
            }
        }
    }
}

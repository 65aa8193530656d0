/*
 * Draws scaled WPF previews of sheet layouts onto Canvas controls, either from the viewport loops
 * Revit reports for an existing sheet or from the nodes of a saved XML layout file. Each view
 * becomes a rectangle with a "V" label, two dashed guide lines that mark its horizontal and
 * vertical alignment, and a circle for the BET_CLUES vertical alignment. These shapes are stored
 * on the view's SheetViewType so the selection and alignment methods can recolour or redraw them
 * later. The scale ratios and sheet origin written during a render are read back by
 * UpdateAlignmentInCanvas and UpdateVerticalAlignmentInCanvas, so a preview must be rendered
 * before its alignments are edited. The finished view lists go into RevitService static
 * properties, where the selection methods look views up by element ID or by sequence number.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Geometry;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.RET.SheetAssistant.Views;
using Rectangle = System.Windows.Shapes.Rectangle;
using Line = System.Windows.Shapes.Line;
using Ellipse = System.Windows.Shapes.Ellipse;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TELBEZO.RET.SheetAssistant.Helpers
{
    /// <summary>
    /// Single shared instance that holds state across calls: the two preview canvases, the two view
    /// models whose text the XML render writes, and two pairs of scale ratios. ScaleX/ScaleY belong
    /// to the source preview and PlineToInchRatioX/PlineToInchRatioY to the loaded-config preview.
    /// </summary>
    class PreviewHandler
    {
        // Using Singleton Design Pattern to Implement this Class to get its object anywhere in whole solution
        static PreviewHandler m_PreviewHandler;
        /// <summary>
        /// Read by RenderNewSheetInCanvas only when isSourceSheetPreview is true, so a caller must
        /// assign it before that call.
        /// </summary>
        MainViewModel m_MainWindow;
        /// <summary>
        /// Read by RenderNewSheetInCanvas only when isSourceSheetPreview is false, where it
        /// receives the layout's config name.
        /// </summary>
        LayoutSelectorViewModel m_LayoutSelectorWindow;
        /// <summary>
        /// Canvas units per sheet unit for the source preview, set by RenderOldSheetInCanvas with
        /// Preview_Source and multiplied back in by the alignment update methods.
        /// </summary>
        double m_ScaleX;
        double m_ScaleY;

        /// <summary>
        /// Canvas units per sheet unit for the loaded-config preview, set by RenderOldSheetInCanvas
        /// with Preview_LoadConfig or by RenderNewSheetInCanvas with isSourceSheetPreview true,
        /// whichever ran last.
        /// </summary>
        double m_PlineToInchRatioX;
        double m_PlineToInchRatioY;
        /// <summary>
        /// References to the canvases last rendered into; this class only writes them, and callers
        /// read them back through the properties.
        /// </summary>
        Canvas m_SourceSheetCanvas;
        Canvas m_DestinationSheetCanvas;

        // Size of the Between Clues Circle
        double m_TextBlockWidth;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain an object.
        /// </summary>
        PreviewHandler()
        {
            // With 12, the circle is 12 canvas units wide and its top is placed 6 above the guide
            // line, so the line runs through its centre.
            m_TextBlockWidth = 12;
        }

        /// <summary>
        /// Creates the instance lazily on first call and returns that same object afterwards.
        /// Ratios, canvases and view models therefore persist between renders for the whole
        /// session.
        /// </summary>
        public static PreviewHandler GetInstance()
        {
            if (m_PreviewHandler == null)
            {
                m_PreviewHandler = new PreviewHandler();
            }
            return m_PreviewHandler;
        }

        public MainViewModel MainWindow { get => m_MainWindow; set => m_MainWindow = value; }
        public LayoutSelectorViewModel LayoutSelectorWindow { get => m_LayoutSelectorWindow; set => m_LayoutSelectorWindow = value; }
        public double ScaleX { get => m_ScaleX; set => m_ScaleX = value; }
        public double ScaleY { get => m_ScaleY; set => m_ScaleY = value; }
        public Canvas SourceSheetCanvas { get => m_SourceSheetCanvas; set => m_SourceSheetCanvas = value; }
        public Canvas DestinationSheetCanvas { get => m_DestinationSheetCanvas; set => m_DestinationSheetCanvas = value; }
        public double PlineToInchRatioX { get => m_PlineToInchRatioX; set => m_PlineToInchRatioX = value; }
        public double PlineToInchRatioY { get => m_PlineToInchRatioY; set => m_PlineToInchRatioY = value; }

        /// <summary>
        /// Builds the preview of an existing sheet. Loop 0 of the viewport loops is the sheet
        /// border, every later loop is a view, and revision loops are drawn after them with
        /// continuing numbers. Each loop is scaled into a fixed preview box, offset by the border's
        /// origin, and its shapes and unscaled geometry are recorded on the matching SheetViewType.
        /// </summary>
        public void RenderOldSheetInCanvas(SheetType sheetType, Canvas canvas, PreviewType previewType)
        {
            // Clear the SelectedSheetViewTypeList
            if (RevitService.SelectedSheetViewTypeList != null) RevitService.SelectedSheetViewTypeList.Clear();
            // Removes shapes from a previous render, so repeated calls replace the preview instead
            // of stacking on it.
            canvas.Children.Clear();

            string hAlign = UserSettings.Default.HorizontalAlignment;
            string vAlign = UserSettings.Default.VerticalAlignment;

            // Landscape preview box in canvas units; a portrait sheet halves the width below.
            int canvasMaxWidth = 323;
            int canvasMaxHeight = 202;
          
            // Extracting information from the Selected Revit Old Sheet Model Object
            ViewportLoops viewportLoops = RevitService.GetViewportLoops(sheetType);
            // With no loops the method stops after the clears above, leaving an empty canvas and
            // an emptied selection list.
            if (viewportLoops == null)
            {
                return;
            }
            // These loops carry no border entry. They are indexed from 0 and map to the
            // SheetViewType entries that follow the regular views.
            ViewportLoops revisionViewportLoops = RevitService.GetRevisionViewportLoops(sheetType);

            // Entry i-1 describes viewport loop i, and entries from viewportLoops.Count-1 onwards
            // describe the revision loops in order. The list must therefore hold at least
            // (viewportLoops.Count - 1) + revisionViewportLoops.Count entries, or indexing below
            // throws.
            List<SheetViewType> sheetViewTypes = RevitService.GetSheetViewTypeList(sheetType);

            // Border Outer of the DefaultSheetLoop
            ViewportLoop defaultSheetLoop = viewportLoops[0];
            // Corner order in each loop is top-left, top-right, bottom-left, bottom-right. Width
            // comes from the two top X values and height from bottomLeft.Y minus topRight.Y, so
            // height is positive only when bottom Y exceeds top Y.
            Point2dInt defaultSheetLoopTopLeft = defaultSheetLoop[0];
            Point2dInt defaultSheetLoopTopRight = defaultSheetLoop[1];
            Point2dInt defaultSheetLoopBottomLeft = defaultSheetLoop[2];
            Point2dInt defaultSheetLoopBottomRight = defaultSheetLoop[3];
            int deafaultLoopWidth = defaultSheetLoopTopRight.X() - defaultSheetLoopTopLeft.X();
            int deafaultLoopHeight = defaultSheetLoopBottomLeft.Y() - defaultSheetLoopTopRight.Y();

            // Taller-than-wide sheets count as portrait, and the preview box narrows to half
            // width.
            if (deafaultLoopWidth < deafaultLoopHeight)
            {
                // Device is in Potrait Mode. Hence make Preview Sheet A4 Shaped
                canvasMaxWidth = canvasMaxWidth / 2;
                canvasMaxHeight = 202;
            }

            // Scale from sheet units to canvas units. For a 1000 by 600 landscape sheet this gives
            // 323/1000 = 0.323 on X and 202/600 ≈ 0.3367 on Y; X and Y scale separately, so shapes
            // are stretched to fill the box.
            float plineToInchRatioX = (float)canvasMaxWidth / deafaultLoopWidth;
            float plineToInchRatioY = (float)canvasMaxHeight / deafaultLoopHeight;
          
            // Source renders record their ratios in ScaleX/ScaleY and load-config renders in
            // PlineToInchRatioX/Y. Any other PreviewType still draws but records nothing.
            if (previewType == PreviewType.Preview_Source)
            {
                SourceSheetCanvas = canvas;
                ScaleX = plineToInchRatioX;
                ScaleY = plineToInchRatioY;
            }
            else if (previewType == PreviewType.Preview_LoadConfig)
            {
                DestinationSheetCanvas = canvas;
                PlineToInchRatioX = plineToInchRatioX;
                PlineToInchRatioY = plineToInchRatioY;
            }

            // Multiplying back by the ratio makes the border fill the whole box, for example 1000
            // × 0.323 = 323.
            float outerViewportWidth = deafaultLoopWidth * plineToInchRatioX;
            float outerViewportHeight = deafaultLoopHeight * plineToInchRatioY;
            Rectangle outerRectangle = new Rectangle
            {
                Width = outerViewportWidth,
                Height = outerViewportHeight,
                Fill = Brushes.White,
                Stroke = Brushes.Black,
                StrokeThickness = 1
            };
            // The scaled border origin, used below to shift every view into the coordinates of a
            // border drawn at 0,0.
            double outerViewportLeft = defaultSheetLoopTopLeft.X() * plineToInchRatioX;
            double outerViewportTop = defaultSheetLoopTopLeft.Y() * plineToInchRatioY;
            // Holds the border's unscaled origin and size. The alignment updaters read it through
            // RevitService.OldSheetInfo and rescale it with ScaleX/ScaleY.
            SheetViewType sheetViewType = new SheetViewType();
            sheetViewType.SetOldSheetLeft(defaultSheetLoopTopLeft.X());
            sheetViewType.SetOldSheetTop(defaultSheetLoopTopLeft.Y());
            sheetViewType.ViewWidth = deafaultLoopWidth;
            sheetViewType.ViewHeight = deafaultLoopHeight;
            // Used While Loading in Source Sheet Preview Canvas
            RevitService.OldSheetInfo = sheetViewType;

            // Adding Outer Rectangle
            outerRectangle.SetValue(FrameworkElement.NameProperty, "OldViewport");
            // The border always sits at the canvas origin; the sheet's own top-left offset is
            // applied to the views instead.
            canvas.Children.Add(outerRectangle);
            Canvas.SetLeft(outerRectangle, 0);
            Canvas.SetTop(outerRectangle, 0);

            // Collects only views that were actually drawn, in drawing order; it becomes the
            // session list at the end.
            List<SheetViewType> sheetViewTypeList = new List<SheetViewType>();
            // Drawing Inner Viewport
            if (viewportLoops.Count > 1)
            {
                // Starts at 1 because loop 0 is the sheet border handled above.
                for (int i = 1; i < viewportLoops.Count; i++)
                {
                    ViewportLoop loop = viewportLoops[i];

                    Point2dInt topLeft = loop[0];
                    Point2dInt topRight = loop[1];
                    Point2dInt bottomLeft = loop[2];
                    Point2dInt bottomRight = loop[3];

                    // Same corner convention as the border: width from the top edge, height from
                    // bottom Y minus top Y.
                    int revisedView1Width = topRight.X() - topLeft.X();
                    int revisedView1Height = bottomLeft.Y() - topRight.Y();
                    float revisedView1WidthAsPerScale = revisedView1Width * plineToInchRatioX;
                    float revisedView1HeightAsPerScale = revisedView1Height * plineToInchRatioY;

                    // Tooltip Text of the View
                    string displayText = $"{sheetViewTypes[i - 1].ViewName}{Environment.NewLine}{sheetViewTypes[i - 1].ViewType}{Environment.NewLine}{sheetViewTypes[i - 1].ViewScale}";

                    // Drawing Source Sheet Views
                    Rectangle view1Rect = new Rectangle
                    {
                        Width = revisedView1WidthAsPerScale,
                        Height = revisedView1HeightAsPerScale,
                        Fill = Brushes.AliceBlue,
                        Stroke = Brushes.Black,
                        StrokeThickness = 1,
                        ToolTip = displayText
                    };

                    // The top edge is measured as sheet height minus the loop's bottom Y, then
                    // scaled. With height 600, bottomLeft.Y 400 and ratio 0.3367, this gives 200 ×
                    // 0.3367 ≈ 67.3 before the offset.
                    double view1Left = topLeft.X() * plineToInchRatioX;
                    double view1Top = ((double)deafaultLoopHeight - bottomLeft.Y()) * plineToInchRatioY;

                    // Offset by the Outer Viewport Position
                    view1Left -= outerViewportLeft;
                    // The border origin is subtracted on X but added on Y. The alignment updaters
                    // apply the same signs, so redrawn guides line up with these rectangles.
                    view1Top += outerViewportTop;

                    // Check if view1Rect fits in outerRectangle
                    if (view1Top < 0 || (view1Top + revisedView1HeightAsPerScale) > canvasMaxHeight || view1Left < 0 || (view1Left + revisedView1WidthAsPerScale) > canvasMaxWidth)
                    {
                        // View1Rect can't be fit in Preview sheet. Hence make its background color orange
                        view1Rect.Fill = Brushes.Orange;
                    }

                    // The same object as sheetViewTypes[i - 1]; it is captured by the hover
                    // handlers.
                    SheetViewType currentSheetViewType = sheetViewTypes[i - 1];

                    // Adding MouseEnter and MouseLeave Event Handler
                    ViewMouseEnterLeaveEvent(currentSheetViewType, view1Rect, view1Left, view1Top, revisedView1WidthAsPerScale, revisedView1HeightAsPerScale, canvasMaxWidth, canvasMaxHeight);

                    // The rectangle is named after the view's element ID, the same key
                    // SetSelectedViewOnSourcePreview matches against.
                    view1Rect.SetValue(FrameworkElement.NameProperty, "View" + sheetViewTypes[i-1].ViewElementID);
                    canvas.Children.Add(view1Rect);
                    Canvas.SetLeft(view1Rect, view1Left);
                    Canvas.SetTop(view1Rect, view1Top);

                    // Stores the rectangle and the unscaled position and size. Left is the loop X
                    // and top is the flipped value used for view1Top, so the update methods can
                    // rebuild identical canvas coordinates by multiplying by the ratios again.
                    sheetViewTypes[i - 1].AddPreviewRectangle(view1Rect);
                    sheetViewTypes[i - 1].SetOldSheetLeft(topLeft.X());
                    sheetViewTypes[i - 1].SetOldSheetTop((double)deafaultLoopHeight - bottomLeft.Y());
                    sheetViewTypes[i - 1].ViewWidth = revisedView1Width;
                    sheetViewTypes[i - 1].ViewHeight = revisedView1Height;
                    sheetViewTypes[i - 1].SetHorizontalAlignment(hAlign);
                    sheetViewTypes[i - 1].SetVerticalAlignment(vAlign);
                    // Sequences are 1-based and equal the number shown in the "V" label.
                    sheetViewTypes[i - 1].SetSequence(i);
                    // Records either AliceBlue or Orange, whichever the bounds test left in place.
                    sheetViewTypes[i - 1].BgColor = view1Rect.Fill;

                    // Adding Label to the view rectangle
                    AddViewLabel(view1Left, view1Top + revisedView1HeightAsPerScale, "V" + i, canvas, sheetViewTypes[i - 1]);


                    // Drawing Horizontal Lines behind the View Widths
                    double linePad = 5;
                    double horizontalY = 0;
                    // BET_CLUES places the line at mid-height, like centre. An alignment value
                    // that matches none of the branches leaves horizontalY at 0, drawing the line
                    // along the top of the canvas.
                    if (vAlign == App.VERTICAL_ALIGNMENT_CENTER || vAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                    {
                        horizontalY = view1Top + (revisedView1HeightAsPerScale / 2f);
                    }
                    else if (vAlign == App.VERTICAL_ALIGNMENT_TOP)
                    {
                        horizontalY = view1Top + linePad;
                    }
                    else if (vAlign == App.VERTICAL_ALIGNMENT_BOTTOM)
                    {
                        horizontalY = view1Top + revisedView1HeightAsPerScale - linePad;
                    }
                    // Dashed line, 2 units on and 2 off, spanning the view width plus the overhang
                    // on both sides.
                    Line horizontalLine = new Line()
                    {
                        X1 = view1Left - linePad,
                        Y1 = horizontalY,
                        X2 = view1Left + revisedView1WidthAsPerScale + linePad,
                        Y2 = horizontalY,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                    };
                    canvas.Children.Add(horizontalLine);
                    // Stored so UpdateVerticalAlignmentInCanvas can find and remove this line
                    // before drawing a new one.
                    sheetViewTypes[i - 1].AddHorizontalLine(horizontalLine);


                    // If Alignment is BetweenClues then Draw a Circle on the Right end of the Horizontal Line
                    if (vAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                    {

                        // The circle's left edge is set so its right edge sits linePad inside the
                        // view's right side. A view ending at X 100 gets a circle spanning 83 to
                        // 95.
                        Ellipse betweencluesLeftCircle = new Ellipse()
                        {
                            Width = m_TextBlockWidth,
                            Height = m_TextBlockWidth,
                            StrokeThickness = 2,
                            Stroke = Brushes.CadetBlue
                        };
                        canvas.Children.Add(betweencluesLeftCircle);
                        Canvas.SetLeft(betweencluesLeftCircle, view1Left + revisedView1WidthAsPerScale - m_TextBlockWidth - linePad);
                        Canvas.SetTop(betweencluesLeftCircle, horizontalY - (m_TextBlockWidth / 2));
                        sheetViewTypes[i - 1].AddCircle(betweencluesLeftCircle);
                    }

                    // The vertical guide X depends on the horizontal alignment: the middle for
                    // centre, 5 in from the matching edge for left or right, and 0 for any other
                    // value.
                    double verticalPad = 5;
                    double verticalX = 0;
                    if (hAlign == App.HORIZONTAL_ALIGNMENT_CENTER)
                    {
                        verticalX = view1Left + (revisedView1WidthAsPerScale / 2f);
                    }
                    else if (hAlign == App.HORIZONTAL_ALIGNMENT_LEFT)
                    {
                        verticalX = view1Left + verticalPad;
                    }
                    else if (hAlign == App.HORIZONTAL_ALIGNMENT_RIGHT)
                    {
                        verticalX = view1Left + revisedView1WidthAsPerScale - verticalPad;
                    }

                    Line verticalLine = new Line()
                    {
                        X1 = verticalX,
                        Y1 = view1Top - verticalPad,
                        X2 = verticalX,
                        Y2 = view1Top + revisedView1HeightAsPerScale + verticalPad,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                    };

                    canvas.Children.Add(verticalLine);
                    sheetViewTypes[i - 1].AddVerticalLine(verticalLine);

                    // Only views reaching this point enter the session list.
                    sheetViewTypeList.Add(sheetViewTypes[i - 1]);
                }
            }
            // Number of regular views. It is both the index of the first revision entry in
            // sheetViewTypes and the last sequence number used so far; it rises by one per
            // revision loop.
            int totalOuterViewportLoops = viewportLoops.Count - 1;
            // Drawing Revision Viewport
            if (revisionViewportLoops.Count > 0)
            {
                // Starts at 0 because revision loops contain no border entry.
                for (int i = 0; i < revisionViewportLoops.Count; i++)
                {
                    ViewportLoop loop = revisionViewportLoops[i];

                    Point2dInt topLeft = loop[0];
                    Point2dInt topRight = loop[1];
                    Point2dInt bottomLeft = loop[2];
                    Point2dInt bottomRight = loop[3];

                    int revisedView1Width = topRight.X() - topLeft.X();
                    int revisedView1Height = bottomLeft.Y() - topRight.Y();
                    float revisedView1WidthAsPerScale = revisedView1Width * plineToInchRatioX;
                    float revisedView1HeightAsPerScale = revisedView1Height * plineToInchRatioY;

                    // Tooltip Text of the View
                    SheetViewType outerViewType = sheetViewTypes[totalOuterViewportLoops];
                    string displayText = $"{outerViewType.ViewName}{Environment.NewLine}{outerViewType.ViewType}{Environment.NewLine}{outerViewType.ViewScale}";

                    // Drawing Source Sheet Views
                    Rectangle view1Rect = new Rectangle
                    {
                        Width = revisedView1WidthAsPerScale,
                        Height = revisedView1HeightAsPerScale,
                        Fill = Brushes.AliceBlue,
                        Stroke = Brushes.Black,
                        StrokeThickness = 1,
                        ToolTip = displayText
                    };

                    double view1Left = topLeft.X() * plineToInchRatioX;
                    // Same flipped-Y placement as the regular views.
                    double view1Top = ((double)deafaultLoopHeight - bottomLeft.Y()) * plineToInchRatioY;


                    // Offset by the Outer Viewport Position
                    view1Left -= outerViewportLeft;
                    view1Top += outerViewportTop;


                    // Check if view1Rect fits in outerRectangle
                    if (view1Top < 0 || (view1Top + revisedView1HeightAsPerScale) > canvasMaxHeight || view1Left < 0 ||
                        (view1Left + revisedView1WidthAsPerScale) > canvasMaxWidth)
                    {
                        // View1Rect can't be fit in Preview sheet. Hence make its background color orange
                        view1Rect.Fill = Brushes.Orange;
                    }

                    // Adding MouseEnter and MouseLeave Event Handler
                    ViewMouseEnterLeaveEvent(outerViewType, view1Rect, view1Left, view1Top, revisedView1WidthAsPerScale, revisedView1HeightAsPerScale, canvasMaxWidth, canvasMaxHeight);

                    // Named by element ID in the same "View" form as the regular views.
                    view1Rect.SetValue(FrameworkElement.NameProperty, string.Format("View{0}", outerViewType.ViewElementID));
                    canvas.Children.Add(view1Rect);
                    Canvas.SetLeft(view1Rect, view1Left);
                    Canvas.SetTop(view1Rect, view1Top);

                    outerViewType.AddPreviewRectangle(view1Rect);
                    outerViewType.SetOldSheetLeft(topLeft.X());
                    outerViewType.SetOldSheetTop((double)deafaultLoopHeight - bottomLeft.Y());
                    outerViewType.ViewWidth = revisedView1Width;
                    outerViewType.ViewHeight = revisedView1Height;
                    outerViewType.SetHorizontalAlignment(hAlign);
                    outerViewType.SetVerticalAlignment(vAlign);
                    // Continues numbering after the regular views. With three regular views, the
                    // revision views become V4, V5 and so on.
                    outerViewType.SetSequence(totalOuterViewportLoops + 1);
                    outerViewType.BgColor = view1Rect.Fill;

                    // Adding Label to the view rectangle
                    AddViewLabel(view1Left, view1Top + revisedView1HeightAsPerScale, $"V{totalOuterViewportLoops + 1}", canvas, outerViewType);


                    // Drawing Horizontal Lines behind the View Widths
                    double linePad = 5;
                    double horizontalY = 0;
                    if (vAlign == App.VERTICAL_ALIGNMENT_CENTER || vAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                    {
                        horizontalY = view1Top + (revisedView1HeightAsPerScale / 2f);
                    }
                    else if (vAlign == App.VERTICAL_ALIGNMENT_TOP)
                    {
                        horizontalY = view1Top + linePad;
                    }
                    else if (vAlign == App.VERTICAL_ALIGNMENT_BOTTOM)
                    {
                        horizontalY = view1Top + revisedView1HeightAsPerScale - linePad;
                    }
                    Line horizontalLine = new Line()
                    {
                        X1 = view1Left - linePad,
                        Y1 = horizontalY,
                        X2 = view1Left + revisedView1WidthAsPerScale + linePad,
                        Y2 = horizontalY,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                    };
                    canvas.Children.Add(horizontalLine);
                    // sheetViewTypes[totalOuterViewportLoops] is still outerViewType here, because
                    // the counter is only advanced at the end of the iteration.
                    sheetViewTypes[totalOuterViewportLoops].AddHorizontalLine(horizontalLine);


                    // If Alignment is BetweenClues then Draw a Circle on the Right end of the Horizontal Line
                    if (vAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                    {

                        Ellipse betweencluesLeftCircle = new Ellipse()
                        {
                            Width = m_TextBlockWidth,
                            Height = m_TextBlockWidth,
                            StrokeThickness = 2,
                            Stroke = Brushes.CadetBlue
                        };
                        canvas.Children.Add(betweencluesLeftCircle);
                        Canvas.SetLeft(betweencluesLeftCircle, view1Left + revisedView1WidthAsPerScale - m_TextBlockWidth - linePad);
                        Canvas.SetTop(betweencluesLeftCircle, horizontalY - (m_TextBlockWidth / 2));
                        sheetViewTypes[totalOuterViewportLoops].AddCircle(betweencluesLeftCircle);
                    }


                    double verticalPad = 5;
                    double verticalX = 0;
                    if (hAlign == App.HORIZONTAL_ALIGNMENT_CENTER)
                    {
                        verticalX = view1Left + (revisedView1WidthAsPerScale / 2f);
                    }
                    else if (hAlign == App.HORIZONTAL_ALIGNMENT_LEFT)
                    {
                        verticalX = view1Left + verticalPad;
                    }
                    else if (hAlign == App.HORIZONTAL_ALIGNMENT_RIGHT)
                    {
                        verticalX = view1Left + revisedView1WidthAsPerScale - verticalPad;
                    }

                    Line verticalLine = new Line()
                    {
                        X1 = verticalX,
                        Y1 = view1Top - verticalPad,
                        X2 = verticalX,
                        Y2 = view1Top + revisedView1HeightAsPerScale + verticalPad,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                    };
                    canvas.Children.Add(verticalLine);
                    sheetViewTypes[totalOuterViewportLoops].AddVerticalLine(verticalLine);

                    sheetViewTypeList.Add(outerViewType);
                    // Advances to the next SheetViewType entry and sequence number for the
                    // following revision loop.
                    totalOuterViewportLoops++;
                }
            }

            // Store Sheet View Types in Session wide Static Property
            RevitService.SelectedSheetViewTypeList = sheetViewTypeList;
        }

        /// <summary>
        /// Builds a preview from a saved XML layout. With isSourceSheetPreview true it draws into a
        /// 323 by 202 box and records ratios, sheet info, hover handlers and the view list as the
        /// loaded configuration. With false it draws into a 620 by 300 box for the layout selector
        /// and records none of that state.
        /// </summary>
        public void RenderNewSheetInCanvas(string strFilePath, Canvas canvas, bool isSourceSheetPreview)
        {
            // Load throws if the file cannot be read or is not well-formed XML.
            XmlDocument xmlDoc = new XmlDocument();
            // Load the XML document
            xmlDoc.Load(strFilePath);

            // Connecting the configurations from XML of selected New Sheet
            string strChildName = xmlDoc.GetElementsByTagName(XMLConstants.CONFIG_NAME)[0].Attributes[XMLConstants.CONFIG_NAME_VALUE].Value;

            int canvasMaxWidth = 620;
            int canvasMaxHeight = 300;
            // Only this branch clears the canvas and the previous loaded list. In the selector
            // case, new shapes are added to whatever the canvas already holds.
            if (isSourceSheetPreview)
            {
                // Clear Loaded Sheet View Type List
                if (RevitService.LoadedSheetViewTypeList != null) RevitService.LoadedSheetViewTypeList.Clear();
                canvas.Children.Clear();
                canvasMaxWidth = 323;
                canvasMaxHeight = 202;

                // Shows the config name in the main window; MainWindow must have been assigned.
                MainWindow.TxtLoadConfigFileName = strChildName;
            }
            else
            {
                // Shows the config name in the selector; LayoutSelectorWindow must have been
                // assigned.
                LayoutSelectorWindow.TxtFileName = strChildName;
            }

            // Get Details of New Sheet
            XmlNode dimensionNode = xmlDoc.GetElementsByTagName(XMLConstants.OUTER_DIMENSIONS)[0];
            // float.Parse uses the invariant culture, so values in the file use a dot as the
            // decimal separator on every machine.
            float deafaultLoopWidth = float.Parse(dimensionNode.Attributes[XMLConstants.OUTER_DIMENSION_WIDTH].Value, CultureInfo.InvariantCulture);
            float deafaultLoopHeight = float.Parse(dimensionNode.Attributes[XMLConstants.OUTER_DIMENSION_HEIGHT].Value, CultureInfo.InvariantCulture);
            float newSheetOuterViewportTopLeftX = float.Parse(dimensionNode.Attributes[XMLConstants.OUTER_DIMENSION_TOP_LEFT_X].Value, CultureInfo.InvariantCulture);
            float newSheetOuterViewportTopLeftY = float.Parse(dimensionNode.Attributes[XMLConstants.OUTER_DIMENSION_TOP_LEFT_Y].Value, CultureInfo.InvariantCulture);

            // Portrait layouts halve the box width: 620 becomes 310, and 323 becomes 161 through
            // integer division.
            if (deafaultLoopWidth < deafaultLoopHeight)
            {
                int newWidth = canvasMaxWidth;
                int newHeight = canvasMaxHeight;
                // Device is in Potrait Mode. Hence make Preview Sheet A4 Shaped
                canvasMaxWidth = newWidth / 2;
                canvasMaxHeight = newHeight;
            }

            // The XML dimensions are floats, so this is float division. A zero width or height
            // yields an infinite ratio instead of an exception.
            float plineToInchRatioX = canvasMaxWidth / deafaultLoopWidth;
            float plineToInchRatioY = canvasMaxHeight / deafaultLoopHeight;

            // Only the source-preview case updates the shared canvas and ratios; the selector
            // render leaves them untouched.
            if (isSourceSheetPreview)
            {
                DestinationSheetCanvas = canvas;
                PlineToInchRatioX = plineToInchRatioX;
                PlineToInchRatioY = plineToInchRatioY;
            }

            float outerViewportWidth = deafaultLoopWidth * plineToInchRatioX;
            float outerViewportHeight = deafaultLoopHeight * plineToInchRatioY;
            Rectangle outerRectangle = new Rectangle
            {
                Width = outerViewportWidth,
                Height = outerViewportHeight,
                Fill = Brushes.White,
                Stroke = Brushes.Black,
                StrokeThickness = 2
            };
            // Scaled origin of the layout's border, subtracted on X and added on Y below, matching
            // the old-sheet render.
            double outerViewportLeft = newSheetOuterViewportTopLeftX * plineToInchRatioX;
            double outerViewportTop = newSheetOuterViewportTopLeftY * plineToInchRatioY;
            
            // Store New Sheet Info in RevitService.NewSheetInfo.
            SheetViewType newSheetInfo = new SheetViewType();
            newSheetInfo.SetOldSheetLeft(newSheetOuterViewportTopLeftX);
            newSheetInfo.SetOldSheetTop(newSheetOuterViewportTopLeftY);
            newSheetInfo.ViewWidth = deafaultLoopWidth;
            newSheetInfo.ViewHeight = deafaultLoopHeight;
            // The updaters read NewSheetInfo only for Preview_LoadConfig, so only that render
            // stores it.
            if (isSourceSheetPreview)
            {
                RevitService.NewSheetInfo = newSheetInfo;
            }
           
            // Adding Outer Rectangle
            outerRectangle.SetValue(FrameworkElement.NameProperty, "OldViewport");
            // The border is drawn at the canvas origin, as in the old-sheet render.
            canvas.Children.Add(outerRectangle);
            Canvas.SetTop(outerRectangle, 0);
            Canvas.SetLeft(outerRectangle, 0);

            // XPath query Sub Child inner viewports
            XmlNodeList subchildNodes = xmlDoc.DocumentElement.SelectNodes(XMLConstants.INNER_VIEWPORT);
            List<SheetViewType> sheetViewTypeList = new List<SheetViewType>();
            // Counts processed nodes; it feeds the sequence number, the rectangle name and the
            // label.
            int index = 0;
            foreach (XmlNode subChildNode in subchildNodes)
            {
                // Getting Details of View Type in new Sheet Layout
                string viewName = subChildNode.SelectSingleNode(XMLConstants.VIEW_NAME).InnerText;
                string viewGuid = subChildNode.SelectSingleNode(XMLConstants.VIEW_GUID).InnerText;
                string horizontalAlign = subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_ALIGNMENT).Attributes[XMLConstants.INNER_VIEWPORT_ALIGNMENT_HORIZONTAL].Value;
                string verticalAlign = subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_ALIGNMENT).Attributes[XMLConstants.INNER_VIEWPORT_ALIGNMENT_VERTICAL].Value;
                float viewWidth = float.Parse(subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_WIDTH).InnerText, CultureInfo.InvariantCulture);
                float viewHeight = float.Parse(subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_HEIGHT).InnerText, CultureInfo.InvariantCulture);
                // Parsed with the current culture, unlike the invariant-culture float fields
                // around it.
                int viewScale = int.Parse(subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_SCALE).InnerText);
                float topLeftPlineX = float.Parse(subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_TOPLEFT_POINT).Attributes[XMLConstants.INNER_VIEWPORT_TOPLEFT_POINT_X].Value, CultureInfo.InvariantCulture);
                float topLeftPlineY = float.Parse(subChildNode.SelectSingleNode(XMLConstants.INNER_VIEWPORT_TOPLEFT_POINT).Attributes[XMLConstants.INNER_VIEWPORT_TOPLEFT_POINT_Y].Value, CultureInfo.InvariantCulture);

                float view1Width = viewWidth * plineToInchRatioX;
                float view1Height = viewHeight * plineToInchRatioY;

                // Tooltip Text of the View
                string displayText = $"{viewName}{Environment.NewLine}{viewGuid}{Environment.NewLine}{viewScale}";

                // Store Sheet View Type
                SheetViewType currentSheetViewType = new SheetViewType();
                currentSheetViewType.ViewName = viewName;
                currentSheetViewType.SetOldSheetLeft(topLeftPlineX);
                currentSheetViewType.SetOldSheetTop(topLeftPlineY);
                currentSheetViewType.ViewScale = viewScale;
                currentSheetViewType.ViewWidth = viewWidth;
                currentSheetViewType.ViewHeight = viewHeight;
                currentSheetViewType.SetHorizontalAlignment(horizontalAlign);
                currentSheetViewType.SetVerticalAlignment(verticalAlign);
                // The GUID string is what gets stored as the view type.
                currentSheetViewType.SetViewType(viewGuid);
                // The 1-based sequence is the key SetSelectedViewOnLoadedPreview searches for.
                currentSheetViewType.SetSequence(index + 1);
                // Starts unselected, so hover colouring applies straight away.
                currentSheetViewType.IsSelected = false;

                // Drawing Source Sheet Views
                Rectangle viewRect = new Rectangle
                {
                    Width = view1Width,
                    Height = view1Height,
                    Fill = Brushes.AliceBlue,
                    Stroke = Brushes.Black,
                    StrokeThickness = 1,
                    ToolTip = displayText
                };

                // The XML top-left Y is used as given, with no flip against the sheet height as in
                // the old-sheet render.
                double view1Left = topLeftPlineX * plineToInchRatioX;
                double view1Top = topLeftPlineY * plineToInchRatioY;

                view1Left -= outerViewportLeft;
                view1Top += outerViewportTop;

                // Check if viewRect fits in outerRectangle
                if (view1Top < 0 || (view1Top + view1Height) > canvasMaxHeight || view1Left < 0 ||
                    (view1Left + view1Width) > canvasMaxWidth)
                {
                    // ViewRect can't be fit in Preview sheet. Hence make its background color orange
                    viewRect.Fill = Brushes.Orange;
                }

                currentSheetViewType.BgColor = viewRect.Fill;

                // Hover handlers are attached only in the loaded-config preview.
                if (isSourceSheetPreview)
                {
                    // Adding MouseEnter and MouseLeave Event Handler
                    ViewMouseEnterLeaveEvent(currentSheetViewType, viewRect, view1Left, view1Top, view1Width, view1Height, canvasMaxWidth, canvasMaxHeight);
                }

                // Named by sequence number, not element ID, because layout views carry only a name
                // and GUID.
                viewRect.SetValue(FrameworkElement.NameProperty, string.Format("View{0}", index+1));
                canvas.Children.Add(viewRect);
                Canvas.SetLeft(viewRect, view1Left);
                Canvas.SetTop(viewRect, view1Top);

                // Only the rectangle and label attach after creation. The unscaled geometry was
                // stored earlier on the fresh SheetViewType.
                currentSheetViewType.AddPreviewRectangle(viewRect);

                // Adding Label to the view rectangle
                AddViewLabel(view1Left, view1Top + view1Height, $"V{index+1}", canvas, currentSheetViewType);

                // Overhang past the view edges, the same 5 units as in the old-sheet render.
                float lineDraggedPad = 5;
                float linePerpendicularDraggedPad = 0;
                // Chooses the horizontal guide's Y. BET_CLUES shares the mid-height position, and
                // an unmatched value leaves it at 0.
                if (verticalAlign == App.VERTICAL_ALIGNMENT_CENTER || verticalAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                {
                    linePerpendicularDraggedPad = (float)view1Top + (view1Height / 2f);
                }
                else if (verticalAlign == App.VERTICAL_ALIGNMENT_TOP)
                {
                    linePerpendicularDraggedPad = (float)view1Top + lineDraggedPad;
                }
                else if (verticalAlign == App.VERTICAL_ALIGNMENT_BOTTOM)
                {
                    linePerpendicularDraggedPad = (float)view1Top + view1Height - lineDraggedPad;
                }

                // Dashed guide across the view width plus 5 units on each side.
                Line horizontalLine = new Line()
                {
                    X1 = view1Left - lineDraggedPad,
                    Y1 = linePerpendicularDraggedPad,
                    X2 = view1Left + view1Width + lineDraggedPad,
                    Y2 = linePerpendicularDraggedPad,
                    StrokeThickness = 2,
                    Stroke = Brushes.IndianRed,
                    StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                };
                canvas.Children.Add(horizontalLine);
                currentSheetViewType.AddHorizontalLine(horizontalLine);

                // If Alignment is BetweenClues then Draw a Circle on the Right end of the Horizontal Line
                if (verticalAlign == App.VERTICAL_ALIGNMENT_BET_CLUES)
                {
                    // Same circle placement as the old-sheet render: right edge 5 inside the
                    // view's right side, vertically centred on the guide.
                    Ellipse betweenCluesLeftCircle = new Ellipse()
                    {
                        Width = m_TextBlockWidth,
                        Height = m_TextBlockWidth,
                        StrokeThickness=2,
                        Stroke = Brushes.CadetBlue
                    };
                    canvas.Children.Add(betweenCluesLeftCircle);
                    Canvas.SetLeft(betweenCluesLeftCircle, view1Left + view1Width - m_TextBlockWidth - lineDraggedPad);
                    Canvas.SetTop(betweenCluesLeftCircle, linePerpendicularDraggedPad - (m_TextBlockWidth/2));
                    currentSheetViewType.AddCircle(betweenCluesLeftCircle);
                }


                // Vertical guide X: the middle for centre, 5 in from the matching edge for left or
                // right, and 0 for any other value.
                float verticalLineDraggedPad = 5;
                float verticalLineParallelDraggedPad = 0;
                if (horizontalAlign == App.HORIZONTAL_ALIGNMENT_CENTER)
                {
                    verticalLineParallelDraggedPad = (float)view1Left + (view1Width / 2f);
                }
                else if (horizontalAlign == App.HORIZONTAL_ALIGNMENT_LEFT)
                {
                    verticalLineParallelDraggedPad = (float)view1Left + verticalLineDraggedPad;
                }
                else if (horizontalAlign == App.HORIZONTAL_ALIGNMENT_RIGHT)
                {
                    verticalLineParallelDraggedPad = (float)view1Left + view1Width - verticalLineDraggedPad;
                }

                Line verticalLine = new Line()
                {
                    X1 = verticalLineParallelDraggedPad,
                    Y1 = view1Top - verticalLineDraggedPad,
                    X2 = verticalLineParallelDraggedPad,
                    Y2 = view1Top + view1Height + verticalLineDraggedPad,
                    StrokeThickness = 2,
                    Stroke = Brushes.IndianRed,
                    StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
                };
                canvas.Children.Add(verticalLine);
                currentSheetViewType.AddVerticalLine(verticalLine);
                // Added whether or not the view fits, so the list follows the XML node order.
                sheetViewTypeList.Add(currentSheetViewType);
                index++;
            }

            // The selector render discards its list once drawing ends; only the source preview
            // publishes it.
            if (isSourceSheetPreview)
            {
                // Store Sheet View Types in Session wide Static Property
                RevitService.LoadedSheetViewTypeList = sheetViewTypeList;
            }
        }

        /// <summary>
        /// Places a 20-unit text label near the bottom-left inside of a view, where x is the view's
        /// left edge and y its bottom edge. With x 50 and y 120, the label's left is 60 and its top
        /// is 120 - 20 - 10 = 90.
        /// </summary>
        void AddViewLabel(double x, double y, string text, Canvas canvas, SheetViewType sheetViewType)
        {
            float pad = 10;
            float textBlockSize = 20;
            TextBlock textblockLabel = new TextBlock();
            textblockLabel.Text = text;
            textblockLabel.FontSize = textBlockSize;
            Canvas.SetLeft(textblockLabel, x + pad);
            Canvas.SetTop(textblockLabel, y - textBlockSize - pad);
            canvas.Children.Add(textblockLabel);

            // Stored on the view so later code can reach the label through its SheetViewType.
            sheetViewType.SetViewLabel(textblockLabel);
        }

        // On Toolbar Sheets Selection Changed on on Preview Selected Sheet and Selected Sheet mouse up on Context Menu Item of View Lables 
        public void RenderChangesBySettingCurrentSheetView(PreviewType previewType)
        {
            List<SheetViewType> sheetViewTypes = null;
            if (previewType == PreviewType.Preview_Source)
                sheetViewTypes = RevitService.SelectedSheetViewTypeList;
            else if (previewType == PreviewType.Preview_LoadConfig)
                sheetViewTypes = RevitService.LoadedSheetViewTypeList;

            if (sheetViewTypes != null)
            {
                foreach (SheetViewType sheetViewType in sheetViewTypes)
                {
                    sheetViewType.GetPreviewRectangle().Fill = Brushes.AliceBlue;
                    sheetViewType.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Marks the view whose element ID equals the given numeric string, turning its rectangle
        /// green. Only Preview_Source supplies a list, so other types reach Find on a null list.
        /// Earlier selections are not cleared here; RenderChangesBySettingCurrentSheetView does
        /// that.
        /// </summary>
        public SheetViewType SetSelectedViewOnSourcePreview(string id, PreviewType previewType)
        {
            // Throws FormatException if id is not an integer.
            int intViewId = Convert.ToInt32(id);
            ElementId viewId = new ElementId(intViewId);

            List<SheetViewType> sheetViewTypes = null;
            if (previewType == PreviewType.Preview_Source)
                sheetViewTypes = RevitService.SelectedSheetViewTypeList;
            
            // Find returns null when no view has this element ID, and the next line then throws.
            SheetViewType currentSheetViewType = sheetViewTypes.Find(r => r.ViewElementID == viewId);
            // IsSelected makes the hover handlers leave the green fill alone.
            currentSheetViewType.IsSelected = true;
            currentSheetViewType.GetPreviewRectangle().Fill = Brushes.LightGreen;
            return currentSheetViewType;
        }

        /// <summary>
        /// Marks the view whose sequence number equals the given string, in either preview.
        /// Sequences start at 1 and follow drawing order, so "2" selects the view labelled V2.
        /// </summary>
        public SheetViewType SetSelectedViewOnLoadedPreview(string selectedIndex, PreviewType previewType)
        {
            List<SheetViewType> sheetViewTypes = null;
            if (previewType == PreviewType.Preview_Source)
                sheetViewTypes = RevitService.SelectedSheetViewTypeList;
            else if (previewType == PreviewType.Preview_LoadConfig)
                sheetViewTypes = RevitService.LoadedSheetViewTypeList;
           
            int viewIndex = int.Parse(selectedIndex);
            // A sequence with no matching view gives null from Find, and the following line
            // throws.
            SheetViewType currentSheetViewType = sheetViewTypes.Find(r => r.GetSequence() == viewIndex);
            currentSheetViewType.IsSelected = true;
            currentSheetViewType.GetPreviewRectangle().Fill = Brushes.LightGreen;
            return currentSheetViewType;
        }

        /// <summary>
        /// Redraws a view's vertical guide for a new horizontal alignment. Canvas coordinates are
        /// rebuilt from the unscaled geometry on the SheetViewType and the ratios stored by the
        /// last render of that preview, so both must come from the same render. Any other
        /// PreviewType leaves all values at 0 and draws the line at the canvas origin.
        /// </summary>
        public void UpdateAlignmentInCanvas(string horizAlignment, SheetViewType selectedSheetViewType, Canvas canvas, PreviewType previewType)
        {
            // Set New Alignment
            selectedSheetViewType.SetHorizontalAlignment(horizAlignment);

            // Remove Existing Vertical Line
            canvas.Children.Remove(selectedSheetViewType.GetVerticalLine());

            double currentViewWidth = 0;
            double currentViewHeight = 0;
            double viewOldTop = 0;
            double viewOldLeft = 0;
            // if current PreviewType is Preview_LoadConfig then Alingments have to be rendered by the dimensions of loaded sheet type instead of old sheet type
            if (previewType == PreviewType.Preview_Source)
            {
                SheetViewType sourceSheetInfo = RevitService.OldSheetInfo;
                double currentSheetLeftInches = 0;
                double currentSheetTopInches = 0;
                // Without stored sheet info the origin offset is treated as 0.
                if (sourceSheetInfo != null)
                {
                    // Border origin in canvas units. As in the render, it is subtracted from the
                    // view's left and added to its top.
                    currentSheetLeftInches = sourceSheetInfo.GetOldSheetLeft() * ScaleX;
                    currentSheetTopInches = sourceSheetInfo.GetOldSheetTop() * ScaleY;
                }

                // Current View Sizes in Pline Points
                currentViewWidth = selectedSheetViewType.ViewWidth;
                currentViewHeight = selectedSheetViewType.ViewHeight;
                double currentOldSheetLeftPline = selectedSheetViewType.GetOldSheetLeft();
                double currentOldSheetTopPline = selectedSheetViewType.GetOldSheetTop();

                // Converting the values in Inches
                currentViewWidth *= ScaleX;
                currentViewHeight *= ScaleY;
                // Rebuilds the render's coordinates. A stored left of 200 with ScaleX 0.323 and a
                // sheet left of 0 gives 64.6, the rectangle's original Canvas.Left.
                viewOldLeft = currentOldSheetLeftPline * ScaleX;
                viewOldTop = currentOldSheetTopPline * ScaleY;

                viewOldLeft -= currentSheetLeftInches;
                viewOldTop += currentSheetTopInches;
            }
            else if (previewType == PreviewType.Preview_LoadConfig)
            {
                SheetViewType destinationSheetInfo = RevitService.NewSheetInfo;
                double newSheetLeftInches = 0;
                double newSheetTopInches = 0;
                if (destinationSheetInfo != null)
                {
                    // Loaded-config views are rescaled with the ratios from the last render that
                    // set PlineToInchRatioX/Y.
                    newSheetLeftInches = destinationSheetInfo.GetOldSheetLeft() * PlineToInchRatioX;
                    newSheetTopInches = destinationSheetInfo.GetOldSheetTop() * PlineToInchRatioY;
                }

                // Current View Sizes in Pline Points
                currentViewWidth = selectedSheetViewType.ViewWidth;
                currentViewHeight = selectedSheetViewType.ViewHeight;
                double currentOldSheetLeftPline = selectedSheetViewType.GetOldSheetLeft();
                double currentOldSheetTopPline = selectedSheetViewType.GetOldSheetTop();

                // Converting the values in Inches
                currentViewWidth *= PlineToInchRatioX;
                currentViewHeight *= PlineToInchRatioY;
                viewOldLeft = currentOldSheetLeftPline * PlineToInchRatioX;
                viewOldTop = currentOldSheetTopPline * PlineToInchRatioY;

                viewOldLeft -= newSheetLeftInches;
                viewOldTop += newSheetTopInches;
            }

            // Drawing Vertical Line across the View Height
            double linePad = 5;
            double verticalX = 0;
            // Same positions as the render: the middle for centre, 5 in from the matching edge for
            // left or right, and 0 for any other value.
            if (horizAlignment == App.HORIZONTAL_ALIGNMENT_CENTER)
            {
                verticalX = viewOldLeft + (currentViewWidth / 2d);
            }
            else if (horizAlignment == App.HORIZONTAL_ALIGNMENT_LEFT)
            {
                verticalX = viewOldLeft + linePad;
            }
            else if (horizAlignment == App.HORIZONTAL_ALIGNMENT_RIGHT)
            {
               verticalX = viewOldLeft + currentViewWidth - linePad;
            }

            Line verticalLine = new Line()
            {
                X1 = verticalX,
                Y1 = viewOldTop - linePad,
                X2 = verticalX,
                Y2 = viewOldTop + currentViewHeight + linePad,
                StrokeThickness = 2,
                Stroke = Brushes.IndianRed,
                StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
            };

            canvas.Children.Add(verticalLine);
            // Stored so the next call can remove it.
            selectedSheetViewType.AddVerticalLine(verticalLine);
        }

        /// <summary>
        /// Redraws a view's horizontal guide, and its circle for BET_CLUES, for a new vertical
        /// alignment. Coordinates are rebuilt from the stored unscaled geometry and ratios in the
        /// same way as UpdateAlignmentInCanvas.
        /// </summary>
        public void UpdateVerticalAlignmentInCanvas(string vertAlignment, SheetViewType selectedSheetViewType, Canvas canvas, PreviewType previewType)
        {
            // Set New VerticalAlignment
            selectedSheetViewType.SetVerticalAlignment(vertAlignment);

            // Remove Horizontal Line and its Betweenclues Circle
            canvas.Children.Remove(selectedSheetViewType.GetHorizontalLine());
            // A circle exists only if one was drawn earlier for BET_CLUES, so the check avoids
            // passing null to Remove.
            if (selectedSheetViewType.GetCircle() != null)
            {
                canvas.Children.Remove(selectedSheetViewType.GetCircle());
            }

            double currentViewWidth = 0;
            double currentViewHeight = 0;
            double viewOldTop = 0;
            double viewOldLeft = 0;
            // if current PreviewType is Preview_LoadConfig then Alingments have to be rendered by the dimensions of loaded sheet type instead of old sheet type
            if (previewType == PreviewType.Preview_Source)
            {
                SheetViewType sourceSheetInfo = RevitService.OldSheetInfo;
                double currentSheetLeftInches = 0;
                double currentSheetTopInches = 0;
                if (sourceSheetInfo != null)
                {
                    // Origin offsets default to 0 when OldSheetInfo is absent.
                    currentSheetLeftInches = sourceSheetInfo.GetOldSheetLeft() * ScaleX;
                    currentSheetTopInches = sourceSheetInfo.GetOldSheetTop() * ScaleY;
                }

                // Current View Sizes in Pline Points
                currentViewWidth = selectedSheetViewType.ViewWidth;
                currentViewHeight = selectedSheetViewType.ViewHeight;
                double currentOldSheetLeftPline = selectedSheetViewType.GetOldSheetLeft();
                double currentOldSheetTopPline = selectedSheetViewType.GetOldSheetTop();

                // Converting the values in Inches
                currentViewWidth *= ScaleX;
                currentViewHeight *= ScaleY;
                viewOldLeft = currentOldSheetLeftPline * ScaleX;
                viewOldTop = currentOldSheetTopPline * ScaleY;

                viewOldLeft -= currentSheetLeftInches;
                viewOldTop += currentSheetTopInches;
            }
            else if (previewType == PreviewType.Preview_LoadConfig)
            {
                SheetViewType destinationSheetInfo = RevitService.NewSheetInfo;
                double newSheetLeftInches = 0;
                double newSheetTopInches = 0;
                if (destinationSheetInfo != null)
                {
                    // Origin offsets default to 0 when NewSheetInfo is absent.
                    newSheetLeftInches = destinationSheetInfo.GetOldSheetLeft() * PlineToInchRatioX;
                    newSheetTopInches = destinationSheetInfo.GetOldSheetTop() * PlineToInchRatioY;
                }

                // Current View Sizes in Pline Points
                currentViewWidth = selectedSheetViewType.ViewWidth;
                currentViewHeight = selectedSheetViewType.ViewHeight;
                double currentOldSheetLeftPline = selectedSheetViewType.GetOldSheetLeft();
                double currentOldSheetTopPline = selectedSheetViewType.GetOldSheetTop();

                // Converting the values in Inches
                currentViewWidth *= PlineToInchRatioX;
                currentViewHeight *= PlineToInchRatioY;
                viewOldLeft = currentOldSheetLeftPline * PlineToInchRatioX;
                viewOldTop = currentOldSheetTopPline * PlineToInchRatioY;

                viewOldLeft -= newSheetLeftInches;
                viewOldTop += newSheetTopInches;
            }



            // Drawing Horizontal Lines behind the View Widths
            double linePad = 5;
            double horizontalY = 0;
            // BET_CLUES and centre both use mid-height; an unmatched value leaves the line at Y 0.
            if (vertAlignment == App.VERTICAL_ALIGNMENT_CENTER || vertAlignment == App.VERTICAL_ALIGNMENT_BET_CLUES)
            {
                horizontalY = viewOldTop + (currentViewHeight / 2d);
            }
            else if (vertAlignment == App.VERTICAL_ALIGNMENT_TOP)
            {
                horizontalY = viewOldTop + linePad;
            }
            else if (vertAlignment == App.VERTICAL_ALIGNMENT_BOTTOM)
            {
                horizontalY = (viewOldTop + currentViewHeight) -linePad;
            }
            Line horizontalLine = new Line()
            {
                X1 = viewOldLeft - linePad,
                Y1 = horizontalY,
                X2 = viewOldLeft + currentViewWidth + linePad,
                Y2 = horizontalY,
                StrokeThickness = 2,
                Stroke = Brushes.IndianRed,
                StrokeDashArray = new DoubleCollection()
                        {
                            2,2
                        }
            };
            canvas.Children.Add(horizontalLine);
            selectedSheetViewType.AddHorizontalLine(horizontalLine);

            // If Alignment is BetweenClues then Draw a Circle on the Right end of the Horizontal Line
            if (vertAlignment == App.VERTICAL_ALIGNMENT_BET_CLUES)
            {
                // Same geometry as the render: 12 wide, right edge 5 inside the view, centred on
                // the guide.
                Ellipse betweencluesLeftCircle = new Ellipse()
                {
                    Width = m_TextBlockWidth,
                    Height = m_TextBlockWidth,
                    StrokeThickness = 2,
                    Stroke = Brushes.CadetBlue
                };
                canvas.Children.Add(betweencluesLeftCircle);
                Canvas.SetLeft(betweencluesLeftCircle, viewOldLeft + currentViewWidth - m_TextBlockWidth - linePad);
                Canvas.SetTop(betweencluesLeftCircle, horizontalY - (m_TextBlockWidth / 2));
                selectedSheetViewType.AddCircle(betweencluesLeftCircle);
            }
        }

        /// <summary>
        /// Adds hover colouring to a view rectangle. The lambdas capture the view's canvas position
        /// and size as they were at render time, and the leave handler repeats the overflow test so
        /// an overflowing, unselected view returns to orange.
        /// </summary>
        void ViewMouseEnterLeaveEvent(SheetViewType currentSheetViewType, Rectangle viewRect, double viewLeft, double viewTop, double viewWidth, double viewHeight, int canvasMaxWidth, int canvasMaxHeight)
        {
            // Hover Effect on label
            viewRect.MouseEnter += (s, es) =>
            {
                // OverrideCursor applies to the whole application until the leave handler resets
                // it to the arrow.
                Mouse.OverrideCursor = Cursors.Hand;
                // Selected views keep their green fill while hovered.
                if (!currentSheetViewType.IsSelected)
                {
                    viewRect.Fill = Brushes.Beige;
                }
            };
            // Hover Effect off label
            viewRect.MouseLeave += (s,es)  =>
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                if (!currentSheetViewType.IsSelected)
                {
                    // AliceBlue is set first and then replaced by orange only when the captured
                    // bounds fall outside the canvas box.
                    viewRect.Fill = Brushes.AliceBlue;

                    // Check if view1Rect fits in outerRectangle
                    if (viewTop < 0 || (viewTop + viewHeight) > canvasMaxHeight || viewLeft < 0 ||
                        (viewLeft + viewWidth) > canvasMaxWidth)
                    {
                        // View1Rect can't be fit in Preview sheet. Hence make its background color orange
                        viewRect.Fill = Brushes.Orange;
                    }
                }
            };
        }
    }
}

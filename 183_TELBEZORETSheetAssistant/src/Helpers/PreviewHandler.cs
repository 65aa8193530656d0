/*
 * Draws scaled WPF previews of a Revit sheet and its viewports on a Canvas, from live sheet data
 * through RevitService or from an XML layout file. Each view becomes an AliceBlue rectangle
 * (orange when it spills past the preview area), a text label, a dashed horizontal and vertical
 * alignment line and, for "Inside" vertical alignment, a small ellipse. These shapes are stored on
 * the view's SheetViewType, and the drawn views are published in RevitService's list for that
 * preview type. A Display method must run first for a preview type, because the alignment,
 * highlight and revert methods reuse the scale factors, sheet record and lists it leaves on this
 * shared instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Windows.Shapes;
using System.Windows.Controls;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.RET.SheetAssistant.Geometry;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Enums;
using System.Windows.Input;

namespace TELBEZO.RET.SheetAssistant.Helpers
{
    /// <summary>
    /// Dynamic Preview functionality
    /// </summary>
    class PreviewHandler
    {
        /// <summary>
        /// Single shared instance. It is created on the first read of Instance and reused
        /// afterwards, so scales and canvases set by one caller are seen by all others.
        /// </summary>
        static PreviewHandler instance = null;

        private PreviewHandler()
        {
        }

        /// <summary>
        /// Shared preview handler
        /// </summary>
        public static PreviewHandler Instance
        {
            get
            {
                // Lazy creation: the constructor is private, so this getter is the only place an
                // instance is made.
                if (instance == null)
                {
                    instance = new PreviewHandler();
                }
                return instance;
            }
        }

        /// <summary>
        /// Main view model
        /// </summary>
        public MainViewModel MainVM { get; set; }

        /// <summary>
        /// Layout selector view model
        /// </summary>
        public LayoutSelectorViewModel LayoutSelectorVM { get; set; }

        /// <summary>
        /// Horizontal scale factor (canvas units per sheet unit) of the source preview, set by
        /// DisplayViewportLoops. The alignment methods multiply stored X positions and widths by it
        /// to redraw lines at the same place.
        /// </summary>
        public double SourceFGScale { get; set; }

        /// <summary>
        /// Vertical scale factor of the source preview, paired with SourceFGScale and applied to Y
        /// positions and heights.
        /// </summary>
        public double SourceBGScale { get; set; }

        /// <summary>
        /// Horizontal scale factor of the loaded-configuration preview, set by either Display
        /// method when drawing for Preview_LoadConfig or with isLoad true.
        /// </summary>
        public double LoadConfigFGScale { get; set; }

        /// <summary>
        /// Vertical scale factor of the loaded-configuration preview, paired with
        /// LoadConfigFGScale.
        /// </summary>
        public double LoadConfigBGScale { get; set; }

        /// <summary>
        /// Source sheet preview canvas
        /// </summary>
        Canvas sourceSheetCanvas;

        /// <summary>
        /// Canvas last drawn for the source preview. DisplayViewportLoops updates it only for
        /// Preview_Source.
        /// </summary>
        public Canvas SourceSheetCanvas
        {
            get { return sourceSheetCanvas; }
            set { sourceSheetCanvas = value; }
        }

        /// <summary>
        /// Canvas last drawn for the loaded-configuration preview.
        /// </summary>
        public Canvas LoadConfigSheetCanvas { get; set; }

        /// <summary>
        /// Diameter in canvas units of the "Inside" alignment marker. Every ellipse is offset by
        /// half of it so its centre sits on the horizontal alignment line.
        /// </summary>
        double ellipseDia = 12;

        #region Preview Image

        /// <summary>
        /// This method takes the ViewportLoops of viewports from the sheet selected
        /// and renders them onto a canvas element sent as parameter
        /// </summary>
        public void DisplayViewportLoops(SheetType sheetType, Canvas canvas, PreviewType pType)
        {
            // The previous list of drawn views is emptied first and replaced at the end, so no
            // entries from an earlier sheet remain.
            if (RevitService.targetSheetViewTypes != null)
            {
                RevitService.targetSheetViewTypes.Clear();
            }
            // The canvas is cleared before the null check below, so a sheet with no loops leaves
            // an empty preview.
            canvas.Children.Clear();
            string horAlign = Settings.UserSettings.Default.HorizontalAlignment;
            string verAlign = Settings.UserSettings.Default.VerticalAlignment;

            // Preview area in canvas units. Every view rectangle is tested against these limits to
            // decide whether it is drawn orange.
            int canvasMaxWidth = 323;
            int canvasMaxHeight = 202;
            
            // Entry 0 of the returned loops is the outline of the whole sheet. Entries 1..n are
            // the plan viewports, in the same order as the view list fetched below.
            ViewportLoops viewportLoops = RevitService.ViewPortLoopOfPlanViews(sheetType);

            if (viewportLoops == null)
                return;

            // Schedule-user loops are drawn after the plan views and take the next slots in the
            // same view list.
            ViewportLoops mrxViewportLoops = RevitService.ViewPortLoopOfScheduleUsers(sheetType);
            
            // The view list must hold one entry per plan loop after the sheet outline, followed by
            // one per schedule-user loop, because both loops below index it by position.
            List<SheetViewType> selectedviewTypelist = RevitService.GetSheetViewTypes(sheetType); 

            ViewportLoop displayViewLoop = viewportLoops[0];

            Point2dInt topLeftPoint = displayViewLoop[0];        //Get Top Left
            Point2dInt topRightPoint = displayViewLoop[1];       //Get Top Right
            Point2dInt bottomRightPoint = displayViewLoop[2];    //Get Bottom Right 
            Point2dInt bottomLeftPoint = displayViewLoop[3];     //Get bottom left

            // Width comes from the top edge and height from the right edge. The height is positive
            // only when the bottom-right Y is larger than the top-right Y.
            int sheetWidth = topRightPoint.X - topLeftPoint.X;

            int sheetHeight = bottomRightPoint.Y - topRightPoint.Y;

            // A portrait sheet gets half the preview width, so it is not stretched wide. With
            // integer division 323 / 2 gives 161, and the height limit stays 202.
            if (sheetWidth < sheetHeight)
            {
                canvasMaxWidth = canvasMaxWidth / 2;
                canvasMaxHeight = 202;
            }

            // The two axes are scaled separately, so the sheet always fills the preview area
            // exactly. For an 840 x 594 sheet, widthFactor = 323/840 ≈ 0.385 and heightFactor =
            // 202/594 ≈ 0.340.
            float widthFactor = (float)canvasMaxWidth / (float)sheetWidth;
            float heightFactor = (float)canvasMaxHeight / (float)sheetHeight;

            // The factors are kept per preview type so that later alignment changes can rescale
            // stored sheet units the same way.
            if (pType == PreviewType.Preview_Source)
            {
                SourceSheetCanvas = canvas;
                SourceFGScale = widthFactor;
                SourceBGScale = heightFactor;
            }
            else if (pType == PreviewType.Preview_LoadConfig)
            {
                LoadConfigSheetCanvas = canvas;
                LoadConfigFGScale = widthFactor;
                LoadConfigBGScale = heightFactor;
            }

            // Because of the separate factors these come out as canvasMaxWidth x canvasMaxHeight,
            // for example 323 x 202 for a landscape sheet.
            float sheetRectWidth = sheetWidth * widthFactor;
            float sheetRectHeight = sheetHeight * heightFactor;
            
            System.Windows.Shapes.Rectangle sheetRect = new System.Windows.Shapes.Rectangle()
            {                               
                Width = sheetRectWidth,
                Height = sheetRectHeight,
                Fill = Brushes.White,
                Stroke = Brushes.Black,
                StrokeThickness = 1
            };

            // The sheet origin in canvas units. It is subtracted from every view's left edge and
            // added to every view's top edge.
            double sheetOffSetX = topLeftPoint.X * widthFactor;
            double sheetOffSetY = topLeftPoint.Y * heightFactor;

            // The unscaled origin and size of the sheet are recorded for ChangeVerticalAlignment
            // and ChangeHorizontalAlignment, which rebuild these offsets from it. This record is
            // replaced for both preview types.
            SheetViewType sheetViewType = new SheetViewType();
            sheetViewType.ViewOriginXInSheet = topLeftPoint.X;
            sheetViewType.ViewOriginYInSheet = topLeftPoint.Y;
            sheetViewType.ViewWidth = sheetWidth;    //filling source sheet width
            sheetViewType.ViewHeight = sheetHeight;
            RevitService.CopiedSourceSheetViewType = sheetViewType;

            // The outline rectangle gets a fixed name so it can be told apart from the view
            // rectangles, which are named with a leading "$".
            sheetRect.SetValue(FrameworkElement.NameProperty, "m_sheetRect");
            canvas.Children.Add(sheetRect);

            // The outline always sits at the canvas origin. Views are placed relative to it
            // through the sheet offsets rather than through the outline's own position.
            Canvas.SetLeft(sheetRect, 0);
            Canvas.SetTop(sheetRect, 0);

            // highlight the views
            // 1. keep track of all views
            List<SheetViewType> allSourceViews = new List<SheetViewType>();
            
            #region Draw viewport boxes and text
            // Only a sheet with at least one plan viewport reaches this loop. With only the
            // outline, only schedule-user loops can add views.
            if (viewportLoops.Count > 1)
            {
                // Loop index i pairs with view list entry i - 1, because loop 0 is the sheet
                // outline.
                for (int i = 1; i < viewportLoops.Count; i++)   // as first entry is the whole sheet
                {
                    ViewportLoop currentViewportLoop = viewportLoops[i];

                    Point2dInt viewTopLeftPoint = currentViewportLoop[0];        //Get Top Left
                    Point2dInt viewTopRightPoint = currentViewportLoop[1];       //Get Top Right
                    Point2dInt viewBottomRightPoint = currentViewportLoop[2];    //Get Bottom Right 
                    Point2dInt viewbottomLeftPoint = currentViewportLoop[3];

                    int viewWidth = viewTopRightPoint.X - viewTopLeftPoint.X;            //Source width
                    int viewHeight = viewBottomRightPoint.Y - viewTopRightPoint.Y;

                    float revisedView1Width = viewWidth * widthFactor;
                    float revisedView1Height = viewHeight * heightFactor;

                    // Reading by position throws if the view list is shorter than the number of
                    // loops.
                    SheetViewType currentSheetViewType = selectedviewTypelist[i - 1];

                    // Tooltip of three lines: view name, "Type: …" and "Scale …".
                    string tooltip = string.Format("{0}{1}Type: {2}{3}Scale {4}", currentSheetViewType.ViewName, Environment.NewLine,
                                     currentSheetViewType.ViewType, Environment.NewLine, currentSheetViewType.ViewScale);

                    Rectangle view1Rectangle = new Rectangle()
                    {
                        Width = revisedView1Width,
                        Height = revisedView1Height,
                        Fill = Brushes.AliceBlue,
                        Stroke = Brushes.Black,
                        StrokeThickness = 1,
                        ToolTip = tooltip
                    };

                    double view1Left = viewTopLeftPoint.X * widthFactor; //(source width/scaled canvas width)
                    // Y is flipped by measuring from the sheet height down to the bottom-right
                    // corner. For sheetHeight 594, bottom-right Y 200 and heightFactor 0.34, the
                    // top is (594 - 200) * 0.34 ≈ 134 before the sheet offset is added.
                    double view1Top = (sheetHeight - viewBottomRightPoint.Y) * heightFactor;

                    // The X offset is subtracted and the Y offset is added.
                    // ChangeVerticalAlignment and ChangeHorizontalAlignment apply the same signs,
                    // so redrawn lines match this placement.
                    view1Left = view1Left - sheetOffSetX;
                    view1Top = view1Top + sheetOffSetY;

                    // A rectangle that extends past the preview area on any side is drawn orange.
                    // In portrait mode the right limit is the halved width.
                    if (view1Top < 0 || view1Top + revisedView1Height > canvasMaxHeight || view1Left < 0 || (view1Left + revisedView1Width) > canvasMaxWidth)
                    {
                        view1Rectangle.Fill = Brushes.Orange;
                    }

                    // These closure variables are declared inside the loop body, so each handler
                    // captures its own rectangle, view and bounds rather than those of the last
                    // iteration.
                    Rectangle currentRect1 = view1Rectangle;

                    // On hover an unselected view turns beige. Selected views keep their highlight
                    // colour.
                    view1Rectangle.MouseEnter += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Hand;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect1.Fill = Brushes.Beige;
                        }

                    });

                    // On leave an unselected view gets its resting colour back. The bounds test is
                    // repeated so that overflowing views return to orange rather than AliceBlue.
                    view1Rectangle.MouseLeave += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect1.Fill = Brushes.AliceBlue;

                            if (view1Top < 0 || view1Top + revisedView1Height > canvasMaxHeight || view1Left < 0 || (view1Left + revisedView1Width) > canvasMaxWidth)
                            {
                                currentRect1.Fill = Brushes.Orange;
                            }
                        }

                    });

                    // Plan views are named "$" plus their element id, while schedule-user views
                    // below use "$view" plus the id.
                    view1Rectangle.SetValue(FrameworkElement.NameProperty, "$" + selectedviewTypelist[i - 1].ViewElementID);
                    canvas.Children.Add(view1Rectangle);
                    Canvas.SetLeft(view1Rectangle, view1Left);
                    Canvas.SetTop(view1Rectangle, view1Top);
                    selectedviewTypelist[i - 1].ViewportRectangle1 = view1Rectangle;
                    // The stored origin and size are in sheet units, before scaling. The Y value
                    // is the flipped distance from the top, matching the view1Top formula, so the
                    // alignment methods can recompute the same box.
                    selectedviewTypelist[i - 1].ViewOriginXInSheet = viewTopLeftPoint.X;
                    selectedviewTypelist[i - 1].ViewOriginYInSheet = sheetHeight - viewBottomRightPoint.Y;
                    selectedviewTypelist[i - 1].ViewWidth = viewWidth;
                    selectedviewTypelist[i - 1].ViewHeight = viewHeight;
                    selectedviewTypelist[i - 1].HorizontalAlignment = horAlign;
                    selectedviewTypelist[i - 1].VerticalAlignment = verAlign;
                    // 1-based position in the drawn list. Plan views take 1..n, and schedule-user
                    // views continue from n + 1.
                    selectedviewTypelist[i - 1].UnplacedViewIndex = i;
                    selectedviewTypelist[i - 1].BgColor = currentRect1.Fill;
                    // The label is anchored at the rectangle's bottom-left corner. AddPreviewText
                    // moves it up and in so that it sits inside the box.
                    AddPreviewText(view1Left, view1Top + revisedView1Height, string.Format("viewtxt{0}", i), canvas, selectedviewTypelist[i - 1]);

                    // horizontal line
                    double offSetLine = 5;
                    double y1 = 0;

                    // The line height follows the vertical alignment setting. "Middle" and
                    // "Inside" use the box centre, "Top Out" and "Bottom Out" sit 5 units inside
                    // the top or bottom edge, and any other value leaves y1 at 0, the canvas top.
                    if ((verAlign == "Middle") || (verAlign == "Inside"))
                        y1 = view1Top + revisedView1Height / 2;
                    else if (verAlign == "Top Out")
                        y1 = view1Top + offSetLine;
                    else if (verAlign == "Bottom Out")
                        y1 = view1Top + revisedView1Height - offSetLine;

                    // The dashed line overhangs the box by offSetLine on each side, so it stays
                    // visible against the rectangle border.
                    Line lineDash = new Line()
                    {
                        X1 = view1Left - offSetLine,
                        Y1 = y1,
                        X2 = view1Left + revisedView1Width + offSetLine,
                        Y2 = y1,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = { 2, 2 }
                    };

                    canvas.Children.Add(lineDash);

                    selectedviewTypelist[i - 1].ViewportHorizontalBoundary1 = lineDash;


                    //If Inside then show a small ellipse at right edge of the view rectangle
                    if (verAlign == "Inside")
                    {
                        // For "Inside" alignment a marker sits on the horizontal line near the
                        // right edge. With left 50 and width 100 its left is 50 + 100 - 12 - 5 =
                        // 133, so it ends 5 units inside the box.
                        Ellipse ellipse = new Ellipse()
                        {
                            Width = ellipseDia,
                            Height = ellipseDia,
                            StrokeThickness = 2,
                            Stroke = Brushes.CadetBlue
                        };
                        canvas.Children.Add(ellipse);
                        // The marker's left and top are set from the same box, so it moves with
                        // the view when the alignment is changed later.
                        Canvas.SetLeft(ellipse, view1Left + revisedView1Width - ellipseDia - offSetLine);
                        Canvas.SetTop(ellipse, y1 - ellipseDia / 2);
                        selectedviewTypelist[i - 1].ViewportCenterPoint1 = ellipse;

                    }

                    // vertical line
                    double offSetLine1 = 5;
                    double x1 = 0;
                    // The vertical line follows the horizontal alignment setting in the same way.
                    // "Middle" uses the centre, "Left Out" and "Right Out" sit 5 units inside the
                    // left or right edge, and any other value leaves x1 at 0.
                    if (horAlign == "Middle")
                        x1 = view1Left + revisedView1Width / 2;
                    else if (horAlign == "Left Out")
                        x1 = view1Left + offSetLine1;
                    else if (horAlign == "Right Out")
                        x1 = view1Left + revisedView1Width - offSetLine1;

                    // The vertical line overhangs the box by 5 units above and below.
                    Line lineDash1 = new Line()
                    {
                        X1 = x1,
                        Y1 = view1Top - offSetLine1,
                        X2 = x1,
                        Y2 = view1Top + revisedView1Height + offSetLine1,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = { 2, 2 }
                    };

                    canvas.Children.Add(lineDash1);

                    selectedviewTypelist[i - 1].ViewportVerticalBoundary1 = lineDash1;

                    // Only views that were fully drawn are collected. This list becomes the source
                    // list used by highlighting and reverting.
                    allSourceViews.Add(selectedviewTypelist[i - 1]);
                }
            }
            #endregion Draw viewport boxes and text

            #region Draw mrx viewport boxes and text
            // mrx views follow the regular views in the view list
            int viewListIndex = viewportLoops.Count - 1;

            if (mrxViewportLoops.Count > 0)
            {
                // Each schedule-user loop is paired with the view list entry at viewListIndex.
                // With three loops in the first set (outline plus two views), the first
                // schedule-user loop uses entry 2 and gets UnplacedViewIndex 3.
                for (int mrxIndex = 0; mrxIndex < mrxViewportLoops.Count; mrxIndex++)
                {
                    ViewportLoop currentViewportLoop = mrxViewportLoops[mrxIndex];

                    Point2dInt viewTopLeftPoint = currentViewportLoop[0];        //Get Top Left
                    Point2dInt viewTopRightPoint = currentViewportLoop[1];       //Get Top Right
                    Point2dInt viewBottomRightPoint = currentViewportLoop[2];    //Get Bottom Right 
                    Point2dInt viewbottomLeftPoint = currentViewportLoop[3];

                    int viewWidth = viewTopRightPoint.X - viewTopLeftPoint.X;            //Source width
                    int viewHeight = viewBottomRightPoint.Y - viewTopRightPoint.Y;

                    float revisedView1Width = viewWidth * widthFactor;
                    float revisedView1Height = viewHeight * heightFactor;

                    // Reading by position throws if the view list has fewer entries than plan
                    // views plus schedule-user views.
                    SheetViewType currentSheetViewType = selectedviewTypelist[viewListIndex];

                    string tooltip = string.Format("{0}{1}Type: {2}{3}Scale {4}", currentSheetViewType.ViewName, Environment.NewLine,
                                     currentSheetViewType.ViewType, Environment.NewLine, currentSheetViewType.ViewScale);

                    Rectangle lineRect = new Rectangle()
                    {
                        Width = revisedView1Width,
                        Height = revisedView1Height,
                        Fill = Brushes.AliceBlue,
                        Stroke = Brushes.Black,
                        StrokeThickness = 1,
                        ToolTip = tooltip
                    };

                    double linetLeftOffset = viewTopLeftPoint.X * widthFactor;
                    // Same Y flip and sheet offset as for plan views, so both groups share one
                    // coordinate system.
                    double lineTopOffset = (sheetHeight - viewBottomRightPoint.Y) * heightFactor;

                    linetLeftOffset = linetLeftOffset - sheetOffSetX;
                    lineTopOffset = lineTopOffset + sheetOffSetY;

                    // Same overflow test as for plan views: any side past the preview area turns
                    // the rectangle orange.
                    if (lineTopOffset < 0 || lineTopOffset + revisedView1Height > canvasMaxHeight || linetLeftOffset < 0 || (linetLeftOffset + revisedView1Width) > canvasMaxWidth)
                    {
                        lineRect.Fill = Brushes.Orange;
                    }

                    // A per-iteration copy for the hover handlers, as in the plan-view loop.
                    Rectangle currentRect = lineRect;

                    lineRect.MouseEnter += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Hand;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect.Fill = Brushes.Beige;
                        }
                    });

                    lineRect.MouseLeave += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect.Fill = Brushes.AliceBlue;

                            if (lineTopOffset < 0 || lineTopOffset + revisedView1Height > canvasMaxHeight || linetLeftOffset < 0 || (linetLeftOffset + revisedView1Width) > canvasMaxWidth)
                            {
                                currentRect.Fill = Brushes.Orange;
                            }
                        }
                    });

                    // These rectangles are named "$view" plus the element id, unlike the plan-view
                    // rectangles.
                    lineRect.SetValue(FrameworkElement.NameProperty, string.Format("$view{0}", currentSheetViewType.ViewElementID));
                    canvas.Children.Add(lineRect);

                    Canvas.SetLeft(lineRect, linetLeftOffset);
                    Canvas.SetTop(lineRect, lineTopOffset);
                    currentSheetViewType.ViewportRectangle1 = lineRect;
                    currentSheetViewType.ViewOriginXInSheet = viewTopLeftPoint.X;
                    // As for plan views, the Y origin is stored flipped and unscaled so the
                    // alignment methods can rebuild the box.
                    currentSheetViewType.ViewOriginYInSheet = sheetHeight - viewBottomRightPoint.Y;
                    currentSheetViewType.ViewWidth = viewWidth;
                    currentSheetViewType.ViewHeight = viewHeight;
                    currentSheetViewType.HorizontalAlignment = horAlign;
                    currentSheetViewType.VerticalAlignment = verAlign;
                    // Continues the 1-based numbering after the plan views, so each index is
                    // unique across both groups.
                    currentSheetViewType.UnplacedViewIndex = viewListIndex + 1;
                    currentSheetViewType.BgColor = lineRect.Fill;
                    // The label number matches UnplacedViewIndex.
                    AddPreviewText(linetLeftOffset, lineTopOffset + revisedView1Height, string.Format("viewtxt{0}", viewListIndex + 1), canvas, currentSheetViewType);

                    // horizontal line
                    double offSetLine = 5;
                    double y1 = 0;

                    // Same alignment rules as for plan views, with unknown values leaving y1 at 0.
                    if ((verAlign == "Middle") || (verAlign == "Inside"))
                        y1 = lineTopOffset + revisedView1Height / 2;
                    else if (verAlign == "Top Out")
                        y1 = lineTopOffset + offSetLine;
                    else if (verAlign == "Bottom Out")
                        y1 = lineTopOffset + revisedView1Height - offSetLine;

                    Line lineDash = new Line()
                    {
                        X1 = linetLeftOffset - offSetLine,
                        Y1 = y1,
                        X2 = linetLeftOffset + revisedView1Width + offSetLine,
                        Y2 = y1,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = { 2, 2 }
                    };

                    canvas.Children.Add(lineDash);

                    currentSheetViewType.ViewportHorizontalBoundary1 = lineDash;


                    //If Inside then show a small ellipse at right edge of the view rectangle
                    if (verAlign == "Inside")
                    {
                        // Inside marker placed as in the plan-view loop.
                        Ellipse ellipse = new Ellipse()
                        {
                            Width = ellipseDia,
                            Height = ellipseDia,
                            StrokeThickness = 2,
                            Stroke = Brushes.CadetBlue
                        };
                        canvas.Children.Add(ellipse);
                        Canvas.SetLeft(ellipse, linetLeftOffset + revisedView1Width - ellipseDia - offSetLine);
                        Canvas.SetTop(ellipse, y1 - ellipseDia / 2);
                        currentSheetViewType.ViewportCenterPoint1 = ellipse;
                    }

                    // vertical line
                    double offSetLine1 = 5;
                    double x1 = 0;
                    // Unknown horizontal alignment values leave x1 at 0.
                    if (horAlign == "Middle")
                        x1 = linetLeftOffset + revisedView1Width / 2;
                    else if (horAlign == "Left Out")
                        x1 = linetLeftOffset + offSetLine1;
                    else if (horAlign == "Right Out")
                        x1 = linetLeftOffset + revisedView1Width - offSetLine1;

                    Line lineDash1 = new Line()
                    {
                        X1 = x1,
                        Y1 = lineTopOffset - offSetLine1,
                        X2 = x1,
                        Y2 = lineTopOffset + revisedView1Height + offSetLine1,
                        StrokeThickness = 2,
                        Stroke = Brushes.IndianRed,
                        StrokeDashArray = { 2, 2 }
                    };

                    canvas.Children.Add(lineDash1);

                    currentSheetViewType.ViewportVerticalBoundary1 = lineDash1;

                    allSourceViews.Add(currentSheetViewType);
                    // Moves to the next view list slot for the following schedule-user loop.
                    viewListIndex++;
                }
            }

            // keep all drawn views after finishing drawing
            RevitService.targetSheetViewTypes = allSourceViews;
            #endregion Draw Mrx viewport boxes and text
        }
        #endregion Preview Image

        #region LoadConfig Preview
        /// <summary>
        /// Load config preview
        /// </summary>
        /// <param name="path"></param>
        /// <param name="canvas"></param>
        /// <param name="isLoad"></param>
        public void DisplayViewportLoopsFromFile(string path, Canvas canvas, bool isLoad)
        {
            // The file path is loaded directly, so a missing file or malformed XML throws here
            // before anything is drawn.
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities that the file
            // refers to.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(path);

            // Only the first m_SheetObjects element is read. Without one, indexing it throws.
            XmlNodeList sheetviewObjects = xmlDocument.GetElementsByTagName("m_SheetObjects");
            string sheetFileName = sheetviewObjects[0].Attributes["m_strSheetFileName"].Value;

            // The larger 620 x 300 area applies when isLoad is false. The load branch below
            // switches to the same 323 x 202 area as the source preview.
            int canvasMaxWidth = 620;
            int canvasMaxHeight = 300;

            // isLoad true draws the loaded-configuration preview. It clears the canvas, stores
            // scales and the sheet record, wires hover handlers and publishes the view list. With
            // isLoad false only the file name, shapes and labels are produced.
            if (isLoad)
            {
                if (RevitService.sourceSheetViewTypes != null)
                {
                    RevitService.sourceSheetViewTypes.Clear();
                }

                canvas.Children.Clear();

                // Same limits as DisplayViewportLoops, so both previews share one scale range and
                // can be compared side by side.
                canvasMaxWidth = 323;
                canvasMaxHeight = 202;

                MainVM.TxtLoadConfigFileName = "File Name: " + sheetFileName;
            }
            else
            {
                // The other path reports the file name to the layout selector instead of the main
                // view.
                LayoutSelectorVM.TxtFileName = "File Name: " + sheetFileName;
            }
            // m_FGRect carries the sheet's position and size in file units.
            XmlNode xmlNode = xmlDocument.GetElementsByTagName("m_FGRect")[0];

            // float.Parse uses the invariant culture, so values in the file use a dot as the
            // decimal separator on every machine.
            float sheetWidth = float.Parse(xmlNode.Attributes["m_nWidth"].Value, CultureInfo.InvariantCulture);
            float sheetHeight = float.Parse(xmlNode.Attributes["m_nHeight"].Value, CultureInfo.InvariantCulture);
            float sheetOriginX = float.Parse(xmlNode.Attributes["m_nX"].Value, CultureInfo.InvariantCulture);
            float sheetOriginY = float.Parse(xmlNode.Attributes["m_nY"].Value, CultureInfo.InvariantCulture);


            // Portrait sheets get half the preview width, as in DisplayViewportLoops. For example,
            // 620 becomes 310 and 323 becomes 161.
            if (sheetWidth < sheetHeight)
            {
                int width = canvasMaxWidth;
                int height = canvasMaxHeight;
                canvasMaxWidth = width / 2;
                canvasMaxHeight = height;
            }

            // An int divided by a float gives float division here. A zero width or height in the
            // file gives an infinite factor.
            float widthFactor = canvasMaxWidth / sheetWidth;
            float heightFactor = canvasMaxHeight / sheetHeight;

            // Scales are stored only when loading, so ChangeVerticalAlignment and
            // ChangeHorizontalAlignment for Preview_LoadConfig use the loaded file's factors.
            if (isLoad)
            {
                LoadConfigSheetCanvas = canvas;
                LoadConfigFGScale = widthFactor;
                LoadConfigBGScale = heightFactor;
            }


            float sheetDimX = sheetWidth * widthFactor;
            float sheetDimY = sheetHeight * heightFactor;

            // The outline is drawn with a thicker border (2) than in the source preview.
            Rectangle sheetRect = new Rectangle()
            {
                Width = sheetDimX,
                Height = sheetDimY,
                Fill = Brushes.White,
                Stroke = Brushes.Black,
                StrokeThickness = 2
            };

            // Sheet offsets in canvas units. As in the source preview, X is subtracted and Y is
            // added when placing views.
            double sheetOffsetX = sheetOriginX * widthFactor;
            double sheetOffsetY = sheetOriginY * heightFactor;

            SheetViewType sheetViewType = new SheetViewType();
            sheetViewType.ViewOriginXInSheet = sheetOriginX;
            sheetViewType.ViewOriginYInSheet = sheetOriginY;
            sheetViewType.ViewWidth = sheetWidth;
            sheetViewType.ViewHeight = sheetHeight;
            // Only the load path replaces the target sheet record that the alignment methods read
            // for Preview_LoadConfig.
            if (isLoad)
            {
                RevitService.CopiedTargetSheetViewType = sheetViewType;
            }

            // Same fixed outline name as the source preview.
            sheetRect.SetValue(FrameworkElement.NameProperty, "m_sheetRect");

            canvas.Children.Add(sheetRect);
            Canvas.SetTop(sheetRect, 0);
            Canvas.SetLeft(sheetRect, 0);

            // Views
            XmlNodeList viewNodes = xmlDocument.DocumentElement.SelectNodes("/SheetFileHandler/m_SheetObjects/m_SheetViewList/SheetView");
            // All views
            List<SheetViewType> allLoadedViews = new List<SheetViewType>();

            // Views are numbered in document order. The index drives both the rectangle name and
            // UnplacedViewIndex.
            int viewIndex = 0;

            // Each SheetView node must contain every child element read below. A missing one makes
            // SelectSingleNode return null and the next member access throws.
            foreach (XmlNode viewNode in viewNodes)
            {
                string viewName = viewNode.SelectSingleNode("m_SheetViewName").InnerText;
                string viewType = viewNode.SelectSingleNode("m_ViewTypeInfo").InnerText;
                string horAlign = viewNode.SelectSingleNode("m_ViewRect").Attributes["m_eXAlignment"].Value;
                string verAlign = viewNode.SelectSingleNode("m_ViewRect").Attributes["m_eYAlignment"].Value;
                float viewWidth = float.Parse(viewNode.SelectSingleNode("m_ptViewOrigin").InnerText, CultureInfo.InvariantCulture);
                float viewHeight = float.Parse(viewNode.SelectSingleNode("m_ptViewOriginYFromBottom").InnerText, CultureInfo.InvariantCulture);
                // The scale is parsed with int.Parse and the current culture, unlike the float
                // values, which use the invariant culture.
                int viewScale = int.Parse(viewNode.SelectSingleNode("m_nViewScale").InnerText);
                float viewOriginX = float.Parse(viewNode.SelectSingleNode("m_FileViewRect").Attributes["m_nWidth"].Value, CultureInfo.InvariantCulture);
                float viewOriginY = float.Parse(viewNode.SelectSingleNode("m_FileViewRect").Attributes["m_nHeight"].Value, CultureInfo.InvariantCulture);

                // Scaled box size on the canvas.
                float revisedView1Width = viewWidth * widthFactor;
                float revisedView1Height = viewHeight * heightFactor;

                string tooltip = string.Format("{0}{1}Type: {2}{3}Scale {4}", viewName, Environment.NewLine, viewType, Environment.NewLine, viewScale);

                SheetViewType currentSheetViewTypeEx = new SheetViewType();
                currentSheetViewTypeEx.ViewName = viewName;
                currentSheetViewTypeEx.ViewOriginXInSheet = viewOriginX;
                currentSheetViewTypeEx.ViewOriginYInSheet = viewOriginY;
                currentSheetViewTypeEx.ViewScale = viewScale;
                currentSheetViewTypeEx.ViewWidth = viewWidth;
                currentSheetViewTypeEx.ViewHeight = viewHeight;
                currentSheetViewTypeEx.HorizontalAlignment = horAlign;
                currentSheetViewTypeEx.VerticalAlignment = verAlign;
                currentSheetViewTypeEx.ViewTypeString = viewType;
                // 1-based, matching the "$view" name and the label number.
                currentSheetViewTypeEx.UnplacedViewIndex = viewIndex + 1;
                currentSheetViewTypeEx.IsSelected = false;


                Rectangle viewRect = new Rectangle()
                {
                    Width = revisedView1Width,
                    Height = revisedView1Height,
                    Fill = Brushes.AliceBlue,
                    Stroke = Brushes.Black,
                    StrokeThickness = 1,
                    ToolTip = tooltip
                };

                double view1Left = viewOriginX * widthFactor; //(source width/scaled canvas width)
                // No Y flip here: the file value is used as a distance from the top, and it is
                // stored unchanged below so the alignment methods rebuild the same box.
                double view1Top = viewOriginY * heightFactor;

                view1Left = view1Left - sheetOffsetX;
                view1Top = view1Top + sheetOffsetY;
                
                // Same overflow test as in the source preview, against the limits chosen for this
                // call.
                if (view1Top < 0 || view1Top + revisedView1Height > canvasMaxHeight || view1Left < 0 || (view1Left + revisedView1Width) > canvasMaxWidth)
                {
                    viewRect.Fill = Brushes.Orange;
                }

                // The resting colour is recorded after the overflow test, so it is orange for
                // overflowing views.
                currentSheetViewTypeEx.BgColor = viewRect.Fill;

                // Hover feedback is attached only to the loaded-configuration preview. The layout
                // selector's shapes do not react to the mouse.
                if (isLoad)
                {
                    // Per-iteration copies, so each handler captures its own rectangle and view.
                    Rectangle currentRect = viewRect;
                    SheetViewType currentSheetViewType = currentSheetViewTypeEx;

                    viewRect.MouseEnter += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Hand;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect.Fill = Brushes.Beige;
                        }
                    });

                    viewRect.MouseLeave += new MouseEventHandler(delegate (Object s, MouseEventArgs es)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;

                        if (currentSheetViewType != null & currentSheetViewType.IsSelected == false)
                        {
                            currentRect.Fill = Brushes.AliceBlue;

                            if (view1Top < 0 || view1Top + revisedView1Height > canvasMaxHeight || view1Left < 0 || (view1Left + revisedView1Width) > canvasMaxWidth)
                            {
                                currentRect.Fill = Brushes.Orange;
                            }
                        }
                    });
                }
                // Rectangles here are named by position ("$view1", "$view2", …) because file views
                // carry no element id.
                viewRect.SetValue(FrameworkElement.NameProperty, string.Format("$view{0}", viewIndex + 1));
                canvas.Children.Add(viewRect);

                Canvas.SetLeft(viewRect, view1Left);
                Canvas.SetTop(viewRect, view1Top);
                currentSheetViewTypeEx.ViewportRectangle1 = viewRect;
                // Label numbering matches the rectangle name.
                AddPreviewText(view1Left, view1Top + revisedView1Height, string.Format("viewtxt{0}", viewIndex + 1), canvas, currentSheetViewTypeEx);

                // horizontal line
                double offSetLine = 5;
                double y1 = 0;

                // Same vertical alignment rules. Unknown values leave y1 at 0.
                if ((verAlign == "Middle")|| (verAlign == "Inside"))
                    y1 = (float)view1Top + revisedView1Height / 2;
                else if (verAlign == "Top Out")
                    y1 = (float)view1Top + offSetLine;
                else if (verAlign == "Bottom Out")
                    y1 = (float)view1Top + revisedView1Height - offSetLine;

                Line lineDash = new Line()
                {
                    X1 = view1Left - offSetLine,
                    Y1 = y1,
                    X2 = view1Left + revisedView1Width + offSetLine,
                    Y2 = y1,
                    StrokeThickness = 2,
                    Stroke = Brushes.IndianRed,
                    StrokeDashArray = { 2, 2 }
                };

                canvas.Children.Add(lineDash);
                currentSheetViewTypeEx.ViewportHorizontalBoundary1 = lineDash;

                // Inside marker placed as in the source preview, 5 units inside the right edge and
                // centred on the line.
                if (verAlign == "Inside")
                {
                    Ellipse ellipse = new Ellipse()
                    {
                        Width = ellipseDia,
                        Height = ellipseDia,
                        StrokeThickness = 2,
                        Stroke = Brushes.CadetBlue
                    };
                    canvas.Children.Add(ellipse);
                    Canvas.SetLeft(ellipse, view1Left + revisedView1Width - ellipseDia - offSetLine);
                    Canvas.SetTop(ellipse, y1 - ellipseDia / 2);
                    currentSheetViewTypeEx.ViewportCenterPoint1 = ellipse;

                }

                // vertical line
                double offSetLine1 = 5;
                double x1 = 0;
                // Same horizontal alignment rules. Unknown values leave x1 at 0.
                if (horAlign == "Middle")
                    x1 = (float)view1Left + revisedView1Width / 2;
                else if (horAlign == "Left Out")
                    x1 = (float)view1Left + offSetLine1;
                else if (horAlign == "Right Out")
                    x1 = (float)view1Left + revisedView1Width - offSetLine1;

                // The vertical dashed line overhangs the box by 5 units above and below.
                Line lineDash1 = new Line()
                {
                    X1 = x1,
                    Y1 = view1Top - offSetLine1,
                    X2 = x1,
                    Y2 = view1Top + revisedView1Height + offSetLine1,
                    StrokeThickness = 2,
                    Stroke = Brushes.IndianRed,
                    StrokeDashArray = { 2, 2 }
                };

                canvas.Children.Add(lineDash1);

                currentSheetViewTypeEx.ViewportVerticalBoundary1 = lineDash1;
                // The view is collected whether or not isLoad is set, but the list is published
                // only when loading.
                allLoadedViews.Add(currentSheetViewTypeEx);
                viewIndex++;
            }

            // The loaded-configuration list is stored in RevitService.sourceSheetViewTypes, while
            // the source preview's list goes to targetSheetViewTypes.
            if (isLoad)
                RevitService.sourceSheetViewTypes = allLoadedViews;
        } //method end
        #endregion Load Config Preview

        /// <summary>
        /// Add the view text on the preview
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="viewText"></param>
        /// <param name="canvas"></param>
        private void AddPreviewText(double x, double y, string viewText, Canvas canvas, SheetViewType viewType)
        {
            // Padding and font size in canvas units. The label's top is placed 30 units above the
            // given y.
            float padding = 10;
            float height = 20;
            TextBlock textBlock = new TextBlock();
            textBlock.Text = viewText;
            textBlock.FontSize = height;
            // With x the box's left edge and y its bottom edge, for example 50 and 150, the text
            // starts at (60, 120), inside the bottom-left corner.
            Canvas.SetLeft(textBlock, x + padding);
            Canvas.SetTop(textBlock, y - height - padding);
            canvas.Children.Add(textBlock);

            // The label is kept on the view so other code can reach it together with the view's
            // shapes.
            viewType.ViewportText = textBlock;
        }

        /// <summary>
        /// Horizontal and Vertical settings change the alignment lines and ellipse accordingly.
        /// </summary>
        /// <param name="verAlign"></param>
        /// <param name="viewType"></param>
        /// <param name="canvas"></param>
        public void ChangeVerticalAlignment(string verAlign, SheetViewType viewType, Canvas canvas , PreviewType pType)
        {
            // The new setting is stored before redrawing, so the view record and the drawing
            // agree.
            viewType.VerticalAlignment = verAlign;

            // The old line must go before a new one is added, or both would stay on the canvas.
            canvas.Children.Remove(viewType.ViewportHorizontalBoundary1);    //Old Aligmnet line should be removed first
            // Only views with "Inside" alignment have a marker. It is removed here and recreated
            // below only if the new alignment is "Inside" again.
            if (viewType.ViewportCenterPoint1 != null)
            {
                canvas.Children.Remove(viewType.ViewportCenterPoint1);   //Remove the smaller ellipse also if it exists.
            }

            // The box stays at zero for a pType other than the two handled, so the line would be
            // drawn near the canvas origin.
            double vpBoxLeft = 0;
            double vpBoxTop = 0;
            double vpBoxWidth = 0;
            double vpBoxHeight = 0;

            // Rebuilds the view box from its stored sheet-unit values with the scales saved by
            // DisplayViewportLoops. For example, origin X 200 with scale 0.384 and sheet origin X
            // 0 gives a left edge of about 76.8.
            if (pType == PreviewType.Preview_Source)
            {
                SheetViewType sheetViewType = RevitService.CopiedSourceSheetViewType;
                double sheetOffsetX = 0;
                double sheetOffsetY = 0;
                // Without a sheet record the offsets stay 0, which matches a sheet whose origin is
                // at (0, 0).
                if (sheetViewType != null)
                {
                    sheetOffsetX = sheetViewType.ViewOriginXInSheet * SourceFGScale;
                    sheetOffsetY = sheetViewType.ViewOriginYInSheet * SourceBGScale;
                }

                vpBoxWidth = viewType.ViewWidth * SourceFGScale;
                vpBoxHeight = viewType.ViewHeight * SourceBGScale;
                vpBoxLeft = viewType.ViewOriginXInSheet * SourceFGScale;
                vpBoxTop = viewType.ViewOriginYInSheet * SourceBGScale;

                vpBoxLeft = vpBoxLeft - sheetOffsetX;
                // Same signs as at draw time: X offset subtracted, Y offset added.
                vpBoxTop = vpBoxTop + sheetOffsetY;
            }
            else if (pType == PreviewType.Preview_LoadConfig)
            {
                // The loaded-configuration path uses the sheet record and scales stored by
                // DisplayViewportLoopsFromFile with isLoad true.
                SheetViewType sheetViewType = RevitService.CopiedTargetSheetViewType;
                double sheetOffsetX = 0;
                double sheetOffsetY = 0;
                if (sheetViewType != null)
                {
                    sheetOffsetX = sheetViewType.ViewOriginXInSheet * LoadConfigFGScale;
                    sheetOffsetY = sheetViewType.ViewOriginYInSheet * LoadConfigBGScale;
                }

                vpBoxWidth = viewType.ViewWidth * LoadConfigFGScale;
                vpBoxHeight = viewType.ViewHeight * LoadConfigBGScale;
                vpBoxLeft = viewType.ViewOriginXInSheet * LoadConfigFGScale;
                vpBoxTop = viewType.ViewOriginYInSheet * LoadConfigBGScale;

                vpBoxLeft = vpBoxLeft - sheetOffsetX;
                vpBoxTop = vpBoxTop + sheetOffsetY;
            }

            // Same 5-unit inset and overhang as the original drawing.
            double offSetLine = 5;
            double y1 = 0;

            // Same alignment cases as at draw time. Other values put the line at y = 0.
            if ((verAlign == "Middle")||(verAlign == "Inside"))
                y1 = vpBoxTop + vpBoxHeight / 2;
            else if (verAlign == "Top Out")
                y1 = vpBoxTop + offSetLine;
            else if (verAlign == "Bottom Out")
                y1 = vpBoxTop + vpBoxHeight - offSetLine;

            Line lineDash = new Line()
            {
                X1 = vpBoxLeft - offSetLine,
                Y1 = y1,
                X2 = vpBoxLeft + vpBoxWidth + offSetLine,
                Y2 = y1,
                StrokeThickness = 2,
                Stroke = Brushes.IndianRed,
                StrokeDashArray = { 2, 2 }
            };

            // The new line replaces the stored reference, so the next change removes this one.
            canvas.Children.Add(lineDash);
            viewType.ViewportHorizontalBoundary1 = lineDash;

            if (verAlign == "Inside")
            {
                // Recreated only for "Inside", centred on the new line, 5 units inside the right
                // edge.
                Ellipse ellipse = new Ellipse()
                {
                    Width = ellipseDia,
                    Height = ellipseDia,
                    StrokeThickness = 2,
                    Stroke = Brushes.CadetBlue
                };
                canvas.Children.Add(ellipse);
                Canvas.SetLeft(ellipse, vpBoxLeft + vpBoxWidth - ellipseDia - offSetLine);
                Canvas.SetTop(ellipse, y1 - ellipseDia / 2);
                viewType.ViewportCenterPoint1 = ellipse;

            }
        }
        /// <summary>
        /// Horizontal Alignment changes and draws the alignment line on the views.
        /// </summary>
        /// <param name="horAlign"></param>
        /// <param name="viewType"></param>
        /// <param name="canvas"></param>
        public void ChangeHorizontalAlignment(string horAlign, SheetViewType viewType, Canvas canvas ,PreviewType pType)
        {
            // The new setting is stored on the view before the line is redrawn.
            viewType.HorizontalAlignment = horAlign;

            // Only the vertical line depends on horizontal alignment. The horizontal line and the
            // marker are left in place.
            canvas.Children.Remove(viewType.ViewportVerticalBoundary1);    //Old Aligmnet line should be removed first

            // The box is rebuilt exactly as in ChangeVerticalAlignment, from stored sheet-unit
            // values and the saved scales of the chosen preview.
            double vpBoxLeft = 0;
            double vpBoxTop = 0;
            double vpBoxWidth = 0;
            double vpBoxHeight = 0;

            // Source preview: scales from DisplayViewportLoops and the copied source sheet record.
            if(pType== PreviewType.Preview_Source)
            {
                SheetViewType sheetViewType = RevitService.CopiedSourceSheetViewType;
                double sheetOffsetX = 0;
                double sheetOffsetY = 0;
                if (sheetViewType != null)
                {
                    sheetOffsetX = sheetViewType.ViewOriginXInSheet * SourceFGScale;
                    sheetOffsetY = sheetViewType.ViewOriginYInSheet * SourceBGScale;
                }

                vpBoxWidth = viewType.ViewWidth * SourceFGScale ;
                vpBoxHeight = viewType.ViewHeight * SourceBGScale ;
                vpBoxLeft = viewType.ViewOriginXInSheet * SourceFGScale;
                vpBoxTop = viewType.ViewOriginYInSheet * SourceBGScale;

                vpBoxLeft = vpBoxLeft - sheetOffsetX;
                vpBoxTop = vpBoxTop + sheetOffsetY;
            }
            else if(pType == PreviewType.Preview_LoadConfig)
            {
                SheetViewType sheetViewType = RevitService.CopiedTargetSheetViewType;
                double sheetOffsetX = 0;
                double sheetOffsetY = 0;
                if (sheetViewType != null)
                {
                    sheetOffsetX = sheetViewType.ViewOriginXInSheet * LoadConfigFGScale;
                    sheetOffsetY = sheetViewType.ViewOriginYInSheet * LoadConfigBGScale;
                }

                vpBoxWidth = viewType.ViewWidth * LoadConfigFGScale;
                vpBoxHeight = viewType.ViewHeight * LoadConfigBGScale;
                vpBoxLeft = viewType.ViewOriginXInSheet * LoadConfigFGScale;
                vpBoxTop = viewType.ViewOriginYInSheet * LoadConfigBGScale;

                vpBoxLeft = vpBoxLeft - sheetOffsetX;
                vpBoxTop = vpBoxTop + sheetOffsetY;
            }


            // Same 5-unit inset and overhang as at draw time.
            double offSetLine = 5;
            double x1 = 0;

            // "Middle", "Left Out" and "Right Out" are the only handled values. Any other value,
            // including "Inside", leaves x1 at 0.
            if (horAlign == "Middle")
                x1 = vpBoxLeft + vpBoxWidth / 2;
            else if (horAlign == "Left Out")
                x1 = vpBoxLeft + offSetLine;
            else if (horAlign == "Right Out")
                x1 = vpBoxLeft + vpBoxWidth - offSetLine;

            // The vertical line runs from 5 units above to 5 units below the box.
            Line lineDash = new Line()
            {
                X1 = x1,
                Y1 = vpBoxTop - offSetLine,
                X2 = x1,
                Y2 = vpBoxTop + vpBoxHeight + offSetLine,
                StrokeThickness = 2,
                Stroke = Brushes.IndianRed,
                StrokeDashArray = { 2, 2 }
            };

            canvas.Children.Add(lineDash);
            // The stored reference is replaced so the next change removes this line.
            viewType.ViewportVerticalBoundary1 = lineDash;

        }

        /// <summary>
        /// Make highlighted rectangles to normal state
        /// </summary>
        /// <param name="tag"></param>
        public void RevertHighlightedRectangles(PreviewType tag)
        {
            // Stays null for an unhandled tag, and then nothing is reverted.
            List<SheetViewType> viewTypeList = null;

            // The source preview's views live in targetSheetViewTypes, and the loaded
            // configuration's in sourceSheetViewTypes.
            if (tag == PreviewType.Preview_Source)
            {
                viewTypeList = RevitService.targetSheetViewTypes;
            }
            else if (tag == PreviewType.Preview_LoadConfig)
            {
                viewTypeList = RevitService.sourceSheetViewTypes;
            }

            if(viewTypeList != null)
            {
                foreach (SheetViewType viewType in viewTypeList)
                {
                    // Every rectangle returns to AliceBlue, including ones drawn orange for
                    // overflowing. The orange colour comes back on the next MouseLeave, because
                    // that handler re-runs the bounds test for unselected views.
                    viewType.ViewportRectangle1.Fill = Brushes.AliceBlue;
                    viewType.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Select the view when a row selected in the view type grid
        /// </summary>
        /// <param name="view"></param>
        public SheetViewType ActivateHighlightedByIDView(string view , PreviewType pType)
        {
            // The string must hold a whole number. Convert.ToInt32 throws on text that is not an
            // integer.
            int ID = Convert.ToInt32(view);

            // The parsed integer is wrapped as a Revit element id so it can be compared with each
            // view's ViewElementID.
            Autodesk.Revit.DB.ElementId id = new Autodesk.Revit.DB.ElementId(ID);

            List<SheetViewType> viewTypeList = null;

            // Only Preview_Source selects a list. For any other pType, viewTypeList stays null.
            if (pType == PreviewType.Preview_Source)
            {
                viewTypeList = RevitService.targetSheetViewTypes;
            }

            // Finds the first view with a matching element id. If none matches, Find returns null
            // and the next line throws.
            SheetViewType viewType = viewTypeList.Find(r => r.ViewElementID == id);
            // Marking the view selected stops the hover handlers from changing its colour until
            // RevertHighlightedRectangles clears the flag.
            viewType.IsSelected = true;
            viewType.ViewportRectangle1.Fill = Brushes.LightGreen;

            return viewType;
        }

        /// <summary>
        /// Select the view when a row selected in the view type grid
        /// </summary>
        /// <param name="view"></param>
        public SheetViewType IndexBasedRevertHighlightedRectangle(string view , PreviewType pType)
        {
            // The list is chosen as in RevertHighlightedRectangles: targetSheetViewTypes for the
            // source preview and sourceSheetViewTypes for the loaded configuration.
            List<SheetViewType> viewTypeList =null;

            if (pType == PreviewType.Preview_Source)
            {
                viewTypeList = RevitService.targetSheetViewTypes;
            }
            else if (pType == PreviewType.Preview_LoadConfig)
            {
                viewTypeList = RevitService.sourceSheetViewTypes;
            }

            // The value must parse as an integer matching an UnplacedViewIndex. These are 1-based and
            // continuous across both groups of source views.
            int viewIndex = int.Parse(view);

            // If no view has this index, Find returns null and the next line throws.
            SheetViewType viewType = viewTypeList.Find(r => r.UnplacedViewIndex == viewIndex);
            // This marks and highlights the found view only. Other highlighted views stay green
            // until RevertHighlightedRectangles runs.
            viewType.IsSelected = true;
            viewType.ViewportRectangle1.Fill = Brushes.LightGreen;

            // The returned view gives the caller its stored alignment and shapes, for use with
            // ChangeVerticalAlignment or ChangeHorizontalAlignment.
            return viewType;
        }

    } // class end
} // namespace end

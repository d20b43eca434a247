/*
 * Lets the user slide a working copy of a wall opening sideways along a wall, keeping it inside
 * gaps that are free of the wall's other framed openings and wide enough to hold it.
 * DoModalPlacement checks that the opening is not too tall. It then sorts the edges of the
 * existing openings into m_Slots, turns free spans between them into m_AppropriateOpeningPlaces,
 * draws those spans and centres the copy in the first one. Next it hooks mouse, wheel, key and
 * window events and calls DoEvents until an Ok, Enter, Cancel, Escape or window-close handler sets
 * m_IsFinished. Every move goes through CalcSnappedDelta and CanRelocateCharge, which also records
 * the current span in m_AppropriateIndex, and is followed by a highlight and a tooltip refresh.
 * The finally block unhooks every handler and restores the UI, snap and refresh settings; only an
 * accepted placement is written back through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Input;
using SilverSharp;


public class OpeningPlacer : MessagePumper
{
    /// <summary>
    /// Exit flag for the message loop in DoModalPlacement; only the Ok, Cancel, Escape, Return and
    /// window-closed handlers set it.
    /// </summary>
    bool m_IsFinished;
    /// <summary>
    /// When set, DoModalPlacement returns false and the caller's opening is not reassigned.
    /// </summary>
    bool m_DidCancel;
    /// <summary>
    /// Working opening that every handler moves; it is assigned back to the caller's ref parameter
    /// only on acceptance.
    /// </summary>
    Garage.Window1.OPENING m_Charge;
    string m_PromptMessage;
    /// <summary>
    /// True while a drag is in progress; it holds the result SC.p_to_w returned on button down, and
    /// the keyboard and wheel nudges are ignored while it is set.
    /// </summary>
    bool m_InCharge;
    /// <summary>
    /// Region of the wall in which an opening may sit: X is the left margin, and Width leaves the
    /// same margin at the far end of the wall.
    /// </summary>
    Rect m_AvailableWallSpace;
    Garage.Window1 m_MainWindow;
    FrameworkElement m_HostWindow;
    /// <summary>
    /// World point of the last accepted drag position; each mouse move measures its horizontal
    /// delta from here.
    /// </summary>
    SS_XYZ m_Anchor;
    /// <summary>
    /// Wall and opening edges sorted by x, each marked as entering or leaving an occupied span.
    /// </summary>
    LinkedList<WALL_SLOT> m_Slots = new LinkedList<WALL_SLOT>();
    /// <summary>
    /// Free spans in left-to-right order, each at least as wide as the framed opening; all indexes
    /// below refer to this list.
    /// </summary>
    List<Rect> m_AppropriateOpeningPlaces = new List<Rect>();
    ToolTip m_ToolTip;
    /// <summary>
    /// Index of the span currently holding the opening, or -1 before one is chosen; CenterChargeIn,
    /// CanRelocateCharge, Tab and the drag code all write it.
    /// </summary>
    int m_AppropriateIndex = -1;
    Cursor m_MoveCursor = Cursors.SizeAll;

    public OpeningPlacer(string PromptMessage)
    {
        // A null or empty prompt falls back to the default instruction text.
        if (string.IsNullOrEmpty(PromptMessage))
            m_PromptMessage = "Click+Drag the new opening into position.";
        else
            m_PromptMessage = PromptMessage;
    }
    /// <summary>
    /// Returns false with no changes for a null window, host or wall, an opening too tall for the
    /// wall, or a wall with no free span; otherwise it blocks until the user finishes, and returns
    /// true after writing the moved copy back to charge.
    /// </summary>
    public bool DoModalPlacement(Garage.Window1 MainWindow, FrameworkElement hostWindow, Garage.Window1.WALL wall, ref Garage.Window1.OPENING charge)
    {
        if (MainWindow == null || hostWindow == null || wall == null)
            return (false);
        m_MainWindow = MainWindow;
        m_HostWindow = hostWindow;
        bool snap, refresh;
        double spacing;

        // Captured here so the finally block can put both back exactly as they were.
        Visibility data_room_state = MainWindow.GarageData.Visibility;
        bool data_room_group_state = MainWindow.OpeningData.IsEnabled;

        //Calculate the amount of wall space available for an opening
        m_AvailableWallSpace = new Rect();
        // The left margin covers the end wall plus one stud. With a margin of 5 and end.x of 240,
        // the usable span runs from 5 to 235, a width of 230.
        m_AvailableWallSpace.X = Garage.Window1.WallThickness + Garage.Window1.StudThickness;
        // Windows start above the bottom plate; doors and car doors start at floor level.
        m_AvailableWallSpace.Y = charge.type == Garage.Window1.OpeningType.WINDOW ? Garage.Window1.BottomPlateThickness : 0;
        m_AvailableWallSpace.Width = Math.Abs(MainWindow.end.x - (2.0 * m_AvailableWallSpace.X));
        m_AvailableWallSpace.Height = Math.Abs(Garage.Window1.WallHeight - (2.0 *
                                  Garage.Window1.TopPlateThickness + m_AvailableWallSpace.Y));

        //Make sure there is room for the opening
        double needed_height;
        // A window needs its height above the ground and a gap above and below. For example,
        // height 36 + above_ground 40 + 2 × 0.5 + header 6 = 83. Doors count one gap and no ground
        // offset.
        if (charge.type == Garage.Window1.OpeningType.WINDOW)
            needed_height = charge.height + charge.above_ground + (2.0 * charge.top_bottom_gap) + charge.header_height;
        else
            needed_height = charge.height + charge.top_bottom_gap + charge.header_height;
        // The limit is the top edge of the available space (Y + Height); a height that
        // SC.equal_double reports as equal to it still passes.
        if (needed_height > m_AvailableWallSpace.Bottom && !SC.equal_double(needed_height, m_AvailableWallSpace.Bottom))
        {
            SC.error_message("The opening is too tall to place in the current wall");
            return (false);
        }

        //Save the current the state of various settings
        snap = State.CV_SNAP;
        spacing = State.snap_spacing;
        refresh = State.CV_REFRESH;

        //Initialize state variables
        m_IsFinished = false;
        m_DidCancel = false;
        m_InCharge = false;
        // The tooltip is created closed and attached to the host; it takes its colours from the
        // window group box, and UpdateTooltip opens and positions it.
        m_ToolTip = new ToolTip();
        m_ToolTip.IsOpen = false;
        hostWindow.ToolTip = m_ToolTip;
        m_ToolTip.Background = MainWindow.WindowGroupBox.Background;
        m_ToolTip.Foreground = MainWindow.WindowGroupBox.Foreground;

        //Setup the environment
        State.CV_REFRESH = false;
        m_Charge = new Garage.Window1.OPENING(charge);
        // The slots must be built first, because BuildPlacesList reads m_Slots to find the free
        // spans.
        BuildSlotsList(wall);
        BuildPlacesList(wall);

        //Make sure there is an available place for the opening
        if (m_AppropriateOpeningPlaces.Count < 1)
        {
            State.CV_REFRESH = refresh;
            hostWindow.ToolTip = null;
            m_ToolTip = null;
            SC.error_message("There is insufficient space available in the current wall");
            return (false);
        }

        DisplayAppropriateOpenings(SILVER_COLORS.gray);

        // The opening starts centred in the leftmost free span, which also sets m_AppropriateIndex
        // to 0.
        CenterChargeIn(0);

        // Menus and the view group are disabled, and the group boxes for the other two opening
        // types are collapsed, so only Ok/Cancel and the current type's controls stay usable.
        MainWindow.groupViewBox.IsEnabled = false;
        MainWindow.menu1.IsEnabled = false;
        MainWindow.GarageData.Visibility = Visibility.Hidden;
        switch (m_Charge.type)
        {
            case Garage.Window1.OpeningType.WINDOW:
                MainWindow.CarDoorGroupBox.Visibility = Visibility.Collapsed;
                MainWindow.DoorGroupBox.Visibility = Visibility.Collapsed;
                break;
            case Garage.Window1.OpeningType.DOOR:
                MainWindow.WindowGroupBox.Visibility = Visibility.Collapsed;
                MainWindow.CarDoorGroupBox.Visibility = Visibility.Collapsed;
                break;
            case Garage.Window1.OpeningType.CARDOOR:
                MainWindow.WindowGroupBox.Visibility = Visibility.Collapsed;
                MainWindow.DoorGroupBox.Visibility = Visibility.Collapsed;
                break;
        }
        MainWindow.OpeningData.IsEnabled = false;
        MainWindow.RemovePanel.Visibility = Visibility.Collapsed;
        AddOkCancel(MainWindow);

        // Every handler added here is removed in the finally block; new delegates built from the
        // same instance method compare equal, so the removal matches.
        MainWindow.Closed += new EventHandler(MainWindow_Closed);
        MainWindow.Activated += new EventHandler(MainWindow_Activated);
        MainWindow.LocationChanged += new EventHandler(MainWindow_LocationChanged);
        MainWindow.SizeChanged += new SizeChangedEventHandler(MainWindow_SizeChanged);
        hostWindow.AddHandler(EngineHost.EngineMouseLeftButtonDownEvent, new EngineMouseButtonEventHandler(EngineMouseLeftButtonDown));
        hostWindow.AddHandler(EngineHost.EngineMouseLeftButtonUpEvent, new EngineMouseButtonEventHandler(EngineMouseLeftButtonUp));
        hostWindow.AddHandler(EngineHost.EngineMouseMoveEvent, new EngineMouseEventHandler(EngineMouseMove));
        hostWindow.AddHandler(EngineHost.EngineMouseWheelEvent, new EngineMouseWheelEventHandler(EngineMouseWheel));
        hostWindow.PreviewKeyDown += new KeyEventHandler(PreviewKeyDown);

        MainWindow.MyMessage(m_PromptMessage);
        // Placement snaps to 1" steps; the caller's snap spacing and enable state are put back
        // afterwards.
        SC.ss_command("snap spacing 1\"");
        SC.ss_command("snap enable");
        State.CV_REFRESH = true;
        SC.ss_command("refresh all");
        hostWindow.Focus();
        UpdateTooltip();

        // The handlers run inside DoEvents and end the loop by setting m_IsFinished; the finally
        // block still cleans up if an exception escapes.
        try
        {
            while (!m_IsFinished)
                DoEvents();
        }
        finally
        {
            RemoveAppropriateOpenings();
            OpeningSelector.RemoveHightlight();

            MainWindow.Closed -= new EventHandler(MainWindow_Closed);
            MainWindow.Activated -= new EventHandler(MainWindow_Activated);
            MainWindow.LocationChanged -= new EventHandler(MainWindow_LocationChanged);
            MainWindow.SizeChanged -= new SizeChangedEventHandler(MainWindow_SizeChanged);
            hostWindow.PreviewKeyDown -= new KeyEventHandler(PreviewKeyDown);
            hostWindow.RemoveHandler(EngineHost.EngineMouseLeftButtonDownEvent, new EngineMouseButtonEventHandler(EngineMouseLeftButtonDown));
            hostWindow.RemoveHandler(EngineHost.EngineMouseLeftButtonUpEvent, new EngineMouseButtonEventHandler(EngineMouseLeftButtonUp));
            hostWindow.RemoveHandler(EngineHost.EngineMouseMoveEvent, new EngineMouseEventHandler(EngineMouseMove));
            hostWindow.RemoveHandler(EngineHost.EngineMouseWheelEvent, new EngineMouseWheelEventHandler(EngineMouseWheel));

            //Restore panels to hold the original Ok and Cancel buttons
            MainWindow.uiPanel.Children.Clear();
            MainWindow.uiPanel.Visibility = Visibility.Hidden;
            MainWindow.GarageData.Visibility = data_room_state;
            MainWindow.OpeningData.IsEnabled = data_room_group_state;
            MainWindow.menu1.IsEnabled = true;
            MainWindow.groupViewBox.IsEnabled = true;
            MainWindow.WindowGroupBox.Visibility = Visibility.Visible;
            MainWindow.DoorGroupBox.Visibility = Visibility.Visible;
            MainWindow.CarDoorGroupBox.Visibility = Visibility.Visible;
            MainWindow.RemovePanel.Visibility = Visibility.Visible;

            //Restore the environment
            if (!snap)
                SC.ss_command("snap disable");
            SC.ss_command("snap spacing {0}", spacing);
            State.CV_REFRESH = refresh;
            Mouse.OverrideCursor = null;
            m_ToolTip.IsOpen = false;
            hostWindow.ToolTip = null;
            m_ToolTip = null;
            MainWindow.MyMessage("");
        }
        // On cancel the caller's opening is left as it was.
        if (m_DidCancel)
            return (false);
        charge = m_Charge;
        m_Slots.Clear();
        m_AppropriateOpeningPlaces.Clear();
        return (true);
    }
    /// <summary>
    /// The tooltip is placed in screen coordinates, so moving, resizing or activating the window
    /// re-runs UpdateTooltip to keep it beside the opening.
    /// </summary>
    void MainWindow_LocationChanged(object sender, EventArgs e)
    {
        UpdateTooltip();
    }
    void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateTooltip();
    }
    void MainWindow_Activated(object sender, EventArgs e)
    {
        UpdateTooltip();
    }
    /// <summary>
    /// Walks neighbouring slot pairs with a counter that goes up on Entering and down on Leaving. A
    /// count of 1 means the pair lies inside the wall but outside every existing opening. Example:
    /// wall 5..235, one opening framed 50..90 and a charge framed 40 wide give slots 5E, 50E, 90L,
    /// 235L. The pair (5,50) has count 1 and space 45, so it becomes a place; (50,90) has count 2
    /// and is skipped; (90,235) has count 1 and space 145, so it becomes a place.
    /// </summary>
    void BuildPlacesList(Garage.Window1.WALL wall)
    {
        int open_count = 0;
        WALL_SLOT left, right;
        LinkedListNode<WALL_SLOT> node;
        double the_width;
        double the_space;
        Rect framed_opening;

        // Spans are compared with the framed width, which includes the framing around the hole,
        // not with the bare opening width.
        m_Charge.GetFramedRect(out framed_opening);
        the_width = framed_opening.Width;

        for (node = m_Slots.First; node != null; node = node.Next)
        {
            // The last slot has no right neighbour, so the walk ends there.
            if (node.Next == null)
                return;
            left = node.Value;
            right = node.Next.Value;
            if (left.classification == WALL_SLOT.SlotClassifications.Entering)
                open_count++;
            else
                open_count--;
            if (open_count == 1)
            {
                the_space = right.x - left.x;
                // Each place takes the full height of the available space; only its horizontal
                // extent varies.
                if (the_space >= the_width || SC.equal_double(the_space, the_width))
                {
                    Rect place;
                    place = new Rect();
                    place.X = left.x;
                    place.Y = m_AvailableWallSpace.Y;
                    place.Width = the_space;
                    place.Height = m_AvailableWallSpace.Height;
                    m_AppropriateOpeningPlaces.Add(place);
                }
            }
        }
    }
    /// <summary>
    /// Brackets the wall with an Entering slot at its left limit and a Leaving slot at its right
    /// limit. Each existing opening's framed rectangle then adds one Entering and one Leaving slot,
    /// placed in x order by AddSlot.
    /// </summary>
    void BuildSlotsList(Garage.Window1.WALL wall)
    {
        m_Slots.Clear();
        WALL_SLOT ws;
        ws.x = m_AvailableWallSpace.Left;
        ws.classification = WALL_SLOT.SlotClassifications.Entering;
        m_Slots.AddFirst(ws);
        ws.x = m_AvailableWallSpace.Right;
        ws.classification = WALL_SLOT.SlotClassifications.Leaving;
        m_Slots.AddLast(ws);

        //Look at every opening in the wall
        SS_XYZ low, high;
        Rect opening;
        foreach (Garage.Window1.OPENING o in wall.Openings)
        {
            o.GetFramedRect(out opening);
            low.x = opening.Left;
            low.y = opening.Bottom;
            low.z = 0;
            high.x = opening.Right;
            high.y = opening.Top;
            high.z = 0;

            //Is this opening entirey outside the wall space?
            if (high.x <= m_AvailableWallSpace.Left || low.x >= m_AvailableWallSpace.Right)
                continue;

            //Crop the limits of the opening to be contained by the wall space
            if (low.x < m_AvailableWallSpace.Left)
                low.x = m_AvailableWallSpace.Left;
            if (high.x > m_AvailableWallSpace.Right)
                high.x = m_AvailableWallSpace.Right;

            //Create a entering slot at the opening's left edge
            ws.x = low.x;
            ws.classification = WALL_SLOT.SlotClassifications.Entering;
            AddSlot(ws);

            //Create a leaving slot at the opening's right edge
            ws.x = high.x;
            ws.classification = WALL_SLOT.SlotClassifications.Leaving;
            AddSlot(ws);
        }
    }
    /// <summary>
    /// Deletes the "slots" object drawn by DisplayAppropriateOpenings; refresh is suspended for the
    /// delete and then set back to its prior value.
    /// </summary>
    void RemoveAppropriateOpenings()
    {
        bool refresh = State.CV_REFRESH;
        State.CV_REFRESH = false;
        Garage.Window1.DeleteObject(@"\slots");
        State.CV_REFRESH = refresh;
    }
    /// <summary>
    /// Redraws every free span as a four-vertex polygon, in the order bottom-left, bottom-right,
    /// top-right, top-left, under a fresh root object named "slots". Any earlier drawing is removed
    /// first, so repeated calls don't stack up.
    /// </summary>
    void DisplayAppropriateOpenings(SS_RGB the_rgb)
    {
        SS_XYZ[] vertex = new SS_XYZ[4];

        RemoveAppropriateOpenings();
        bool refresh = State.CV_REFRESH;
        State.CV_REFRESH = false;
        Garage.Window1.CreateObjectAtRoot("slots");
        SC.ss_command("pen current color {0} width wide", the_rgb);
        foreach (Rect r in m_AppropriateOpeningPlaces)
        {
            vertex[0].x = r.Left;
            vertex[0].y = r.Bottom;
            vertex[1].x = r.Right;
            vertex[1].y = r.Bottom;
            vertex[2].x = r.Right;
            vertex[2].y = r.Top;
            vertex[3].x = r.Left;
            vertex[3].y = r.Top;
            SC.draw_polygon(vertex);
        }
        State.CV_REFRESH = refresh;
    }
    /// <summary>
    /// Inserts before the first slot whose x is greater than or equal to the new one, so an edge
    /// that ties with an existing slot goes ahead of it. Example: after openings 50..90 and 90..130
    /// the list is 5E, 50E, 90E, 90L, 130L, 235L. The zero-width pair (90E, 90L) has count 3, so no
    /// gap opens between touching openings.
    /// </summary>
    void AddSlot(WALL_SLOT ws)
    {
        for (LinkedListNode<WALL_SLOT> node = m_Slots.First; node != null; node = node.Next)
        {
            WALL_SLOT node_slot = node.Value;
            if (node_slot.x > ws.x || SC.equal_double(node_slot.x, ws.x))
            {
                m_Slots.AddBefore(node, ws);
                return;
            }
        }
        m_Slots.AddLast(ws);
    }
    /// <summary>
    /// Closing the main window ends placement as a cancel.
    /// </summary>
    void MainWindow_Closed(object sender, EventArgs e)
    {
        m_DidCancel = true;
        m_IsFinished = true;
    }
    public void EngineMouseLeftButtonDown(object sender, EngineMouseButtonEventArgs e)
    {
        // The clicked point becomes the drag anchor, and dragging starts only when this call
        // returns true; the event is marked handled.
        m_InCharge = SC.p_to_w(out m_Anchor, (int)e.X, (int)e.Y);
        e.Handled = true;
    }
    public void EngineMouseWheel(object sender, EngineMouseWheelEventArgs e)
    {
        // The wheel is ignored during a drag; each notch moves one snap step in the sign of Delta,
        // and the move is applied only if the result still fits a free span.
        if (!m_InCharge && m_Charge != null)
        {
            double delta = e.Delta > 0 ? State.snap_spacing : -State.snap_spacing;
            delta = CalcSnappedDelta(delta);
            if (CanRelocateCharge(delta))
            {
                m_Charge.location += delta;
                Rect r;
                GetOpeningRect(m_Charge, out r);
                OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                UpdateTooltip();
            }
        }
        e.Handled = true;
    }
    public void EngineMouseMove(object sender, EngineMouseEventArgs e)
    {
        // Cursor handling: during a drag the move cursor stays while the button is held, and a
        // move with the button up ends the drag. With no drag, the move cursor shows only while
        // hovering over the opening with the button up.
        e.Handled = true;
        if (m_InCharge)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                Mouse.OverrideCursor = m_MoveCursor;
            else
            {
                Mouse.OverrideCursor = null;
                m_InCharge = false;
            }
        }
        else if (e.LeftButton == MouseButtonState.Pressed)
            Mouse.OverrideCursor = null;
        else
        {
            if (OpeningContains(e.X, e.Y))
                Mouse.OverrideCursor = m_MoveCursor;
            else
                Mouse.OverrideCursor = null;
        }

        //We want only the currently active opening
        if(m_InCharge)
        {
            SS_XYZ pt;
            SC.p_to_w(out pt, (int)e.X, (int)e.Y);
            double new_location;
            double old_location;
            // Only the horizontal distance from the anchor matters; the vertical pointer motion is
            // ignored.
            double delta = CalcSnappedDelta(pt.x - m_Anchor.x);
            if (!SC.zero_double(delta))
            {
                // If the shifted frame still fits a span, the opening follows the pointer and the
                // anchor advances to the pointer.
                if (CanRelocateCharge(delta))
                {
                    m_Charge.location += delta;
                    Rect r;
                    GetOpeningRect(m_Charge, out r);
                    OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                    m_Anchor = pt;
                }
                else
                {
                    // The move doesn't fit. If the pointer now lies in a different span, the
                    // opening jumps there: its framed left edge aligns with a span further right,
                    // and its framed right edge with a span further left.
                    int i = FindAppropriateIndex(ref pt);
                    Rect appropriate_place;
                    if (i != -1 && i != m_AppropriateIndex)
                    {
                        appropriate_place = m_AppropriateOpeningPlaces[i];
                        if (i > m_AppropriateIndex)
                        {
                            old_location = m_Charge.location;
                            // Location is the inner edge of the hole, so the gap, trimmer and king
                            // thicknesses are added to the span's left edge. For example, Left 90
                            // + 0.5 + 1.5 + 1.5 = 93.5.
                            new_location = appropriate_place.Left + m_Charge.left_right_gap + m_Charge.trimmer_thickness + m_Charge.king_thickness;
                            if (!SC.equal_double(new_location, old_location))
                            {
                                m_Charge.location = new_location;
                                Rect r;
                                GetOpeningRect(m_Charge, out r);
                                OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                                // The anchor moves to the opening's edge so the next delta is
                                // measured from where the opening now sits.
                                m_Anchor.x = m_Charge.location;
                            }
                        }
                        else
                        {
                            old_location = m_Charge.location;
                            new_location = appropriate_place.Right - m_Charge.width - m_Charge.left_right_gap - m_Charge.trimmer_thickness - m_Charge.king_thickness;
                            if (!SC.equal_double(new_location, old_location))
                            {
                                m_Charge.location = new_location;
                                Rect r;
                                GetOpeningRect(m_Charge, out r);
                                OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                                m_Anchor.x = m_Charge.location + m_Charge.width;
                            }
                        }
                        m_AppropriateIndex = i;
                    }
                    else
                    {
                        // The pointer is still in the current span, or in none. If it has passed
                        // either end, the opening is pushed flush against that end of the current
                        // span.
                        appropriate_place = m_AppropriateOpeningPlaces[m_AppropriateIndex];
                        if (pt.x < appropriate_place.Left)
                        {
                            old_location = m_Charge.location;
                            new_location = appropriate_place.Left + m_Charge.left_right_gap + m_Charge.trimmer_thickness + m_Charge.king_thickness;
                            if (!SC.equal_double(new_location, old_location))
                            {
                                m_Charge.location = new_location;
                                Rect r;
                                GetOpeningRect(m_Charge, out r);
                                OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                                m_Anchor.x = m_Charge.location;
                            }
                        }
                        else if (pt.x > appropriate_place.Right)
                        {
                            old_location = m_Charge.location;
                            new_location = appropriate_place.Right - m_Charge.width - m_Charge.left_right_gap - m_Charge.trimmer_thickness - m_Charge.king_thickness;
                            if (!SC.equal_double(new_location, old_location))
                            {
                                m_Charge.location = new_location;
                                Rect r;
                                GetOpeningRect(m_Charge, out r);
                                OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
                                m_Anchor.x = m_Charge.location + m_Charge.width;
                            }
                        }
                    }
                }
            }
            // The tooltip is refreshed on every move during a drag, even when the opening did not
            // move.
            UpdateTooltip();
        }
    }
    /// <summary>
    /// Returns 0 with no opening. Otherwise it shifts the left annotation spot (location − gap) by
    /// delta_x and, when snapping is on, rounds the result to the nearest multiple of snap_spacing,
    /// halves rounding up. It returns the distance actually moved, so the left spot lands on the
    /// grid. Example: spot 47.3, delta 1, spacing 1 gives 48.3, which rounds to 48, so the result
    /// is 0.7.
    /// </summary>
    double CalcSnappedDelta(double delta_x)
    {
        if (m_Charge == null)
            return (0);
        double anchor_location;
        double anchored_location;
        GetAnnotationSpots(m_Charge, out anchor_location, out anchored_location);
        double anchored_trail = anchor_location;
        double anchored_lead = anchored_trail + delta_x;
        if (State.CV_SNAP)
            anchored_lead = Math.Floor((anchored_lead / State.snap_spacing) + 0.5) * State.snap_spacing;
        return (anchored_lead - anchored_trail);
    }
    /// <summary>
    /// The spots are the hole edges pushed outward by the gap, so measurements and snapping use the
    /// gap's outer edges.
    /// </summary>
    void GetAnnotationSpots(Garage.Window1.OPENING o, out double left_spot, out double right_spot)
    {
        left_spot = o.location - o.left_right_gap;
        right_spot = o.location + o.width + o.left_right_gap;
    }
    /// <summary>
    /// Does nothing once the tooltip has been released. Otherwise it shows the distances from both
    /// wall ends, dividing the inch values by 12 to format them in feet. Example: end.x 240 and a
    /// right spot of 200 give (240 − 200) / 12 ≈ 3.33 ft from the right.
    /// </summary>
    void UpdateTooltip()
    {
        if (m_ToolTip == null)
            return;
        double left, right;
        GetAnnotationSpots(m_Charge, out left, out right);
        left /= 12.0;
        right = (m_MainWindow.end.x - right) / 12.0;

        m_ToolTip.Content = string.Format("Distance from left {0}\nDistance from right {1}",
                                            SC.format_double(left, Notation.Decimal, UnitsOfMeasure.Feet),
                                            SC.format_double(right, Notation.Decimal, UnitsOfMeasure.Feet));
        m_ToolTip.IsOpen = true;
        Rect hRect;
        GetOpeningRect(m_Charge, out hRect);
        m_Charge.RectTo2D(ref hRect);
        // The highlight rectangle is turned into host coordinates and then to screen coordinates
        // so the tooltip can be anchored to it.
        System.Windows.Point pt = m_HostWindow.PointToScreen(hRect.TopLeft);
        hRect.X = pt.X;
        hRect.Y = pt.Y;
        m_ToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        m_ToolTip.PlacementRectangle = hRect;

        //Make sure that it's in-facing edge is a little above the opening
        m_ToolTip.VerticalOffset = (hRect.Height * 0.1);
    }
    /// <summary>
    /// Returns the first span whose inclusive x range contains pt.x, or -1 if none does; pt is only
    /// read.
    /// </summary>
    int FindAppropriateIndex(ref SS_XYZ pt)
    {
        int i = -1;
        foreach (Rect r in m_AppropriateOpeningPlaces)
        {
            if ((pt.x > r.Left || SC.equal_double(pt.x, r.Left)) && (pt.x < r.Right || SC.equal_double(pt.x, r.Right)))
            {
                i = m_AppropriateOpeningPlaces.IndexOf(r);
                break;
            }
        }
        return (i);
    }
    /// <summary>
    /// One span edge: x is its position, and classification tells whether an occupied span starts
    /// or ends there.
    /// </summary>
    struct WALL_SLOT
    {
        public enum SlotClassifications
        {
            Entering = 1, Leaving = 2
        }
        public double x;
        public SlotClassifications classification;
    }
    /// <summary>
    /// Shifts the opening temporarily to take the framed rectangle at the new position, then
    /// restores the location; callers apply the offset themselves. It returns true when that
    /// rectangle lies inside some span, inclusive at both ends, and as a side effect sets
    /// m_AppropriateIndex to that span.
    /// </summary>
    bool CanRelocateCharge(double offset_x)
    {
        bool r = false;
        Rect chargeRect;

        double old_charge_location = m_Charge.location;
        m_Charge.location += offset_x;
        m_Charge.GetFramedRect(out chargeRect);
        m_Charge.location = old_charge_location;
        foreach (Rect appRect in m_AppropriateOpeningPlaces)
        {
            if ((chargeRect.Left > appRect.Left || SC.equal_double(chargeRect.Left, appRect.Left)) && (chargeRect.Right < appRect.Right || SC.equal_double(chargeRect.Right, appRect.Right)))
            {
                m_AppropriateIndex = m_AppropriateOpeningPlaces.IndexOf(appRect);
                r = true;
                break;
            }
        }
        return r;
    }
    public void EngineMouseLeftButtonUp(object sender, EngineMouseButtonEventArgs e)
    {
        //Restore the cursor to the default
        Mouse.OverrideCursor = null;
        m_InCharge = false;
        e.Handled = true;
    }
    /// <summary>
    /// Escape cancels, Return accepts, the left and right arrows nudge one snap step, and Tab
    /// cycles through the spans. The arrows and Tab do nothing during a drag.
    /// </summary>
    void PreviewKeyDown(object sender, KeyEventArgs e)
    {
        bool dirty = false;
        double delta;
        Rect r;
        switch (e.Key)
        {
            case Key.Escape:
                e.Handled = true;
                m_IsFinished = true;
                m_DidCancel = true;
                break;
            case Key.Return:
                e.Handled = true;
                m_IsFinished = true;
                break;
            case Key.Left:
                if (!m_InCharge)
                {
                    delta = CalcSnappedDelta(-State.snap_spacing);
                    if (CanRelocateCharge(delta))
                    {
                        m_Charge.location += delta;
                        dirty = true;
                    }
                }
                break;
            case Key.Right:
                if (!m_InCharge)
                {
                    delta = CalcSnappedDelta(State.snap_spacing);
                    if (CanRelocateCharge(delta))
                    {
                        m_Charge.location += delta;
                        dirty = true;
                    }
                }
                break;
            case Key.Tab:
                if (!m_InCharge)
                {
                    // Tab wraps around: with 3 spans, index 2 goes back to 0; a starting index of
                    // -1 goes to 0.
                    if (m_AppropriateIndex < 0)
                        m_AppropriateIndex = 0;
                    else
                        m_AppropriateIndex++;
                    if (m_AppropriateIndex >= m_AppropriateOpeningPlaces.Count)
                        m_AppropriateIndex = 0;
                    CenterChargeIn(m_AppropriateIndex);
                }
                break;
        }
        // Only an arrow nudge that actually moved the opening needs the highlight and tooltip
        // redrawn here; CenterChargeIn redraws for Tab.
        if (dirty)
        {
            GetOpeningRect(m_Charge, out r);
            OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
            UpdateTooltip();
        }
    }
    /// <summary>
    /// Centres the bare opening width in a span: Left + (Width − width) / 2. For example, 5 + (45 −
    /// 30) / 2 = 12.5. The index must be valid for m_AppropriateOpeningPlaces, which
    /// DoModalPlacement ensures by checking for at least one span before the first call.
    /// </summary>
    void CenterChargeIn(int appropriate_index)
    {
        m_AppropriateIndex = appropriate_index;
        Rect place = m_AppropriateOpeningPlaces[m_AppropriateIndex];
        m_Charge.location = place.Left + ((place.Width / 2.0) - (m_Charge.width / 2.0));
        HighlightCharge();
        UpdateTooltip();
    }
    void HighlightCharge()
    {
        Rect r;
        GetOpeningRect(m_Charge, out r);
        OpeningSelector.HighlightOpening(r, SILVER_COLORS.light_green);
    }
    /// <summary>
    /// The horizontal extent comes from the framed rectangle and the vertical extent from the hole,
    /// extended up by the header height. For windows it also extends down by the sill height.
    /// </summary>
    void GetOpeningRect(Garage.Window1.OPENING o, out Rect hRect)
    {
        o.GetFramedRect(out hRect);
        Rect open_track;
        o.GetHoleRect(out open_track);
        if (o.type == Garage.Window1.OpeningType.WINDOW)
        {
            hRect.Y = open_track.Y - Garage.Window1.SillHeight;
            hRect.Height = open_track.Height + o.header_height + Garage.Window1.SillHeight;
        }
        else
        {
            hRect.Y = open_track.Y;
            hRect.Height = open_track.Height + o.header_height;
        }
    }
    /// <summary>
    /// The hit test runs after RectTo2D, so x and y are the host-relative event coordinates, not
    /// wall coordinates.
    /// </summary>
    bool OpeningContains(double x, double y)
    {
        Rect r;
        GetOpeningRect(m_Charge, out r);
        m_Charge.RectTo2D(ref r);
        return (r.Contains(x, y));
    }

    #region AddOkCancel
    /// <summary>
    /// Replaces uiPanel's content with Ok and Cancel buttons at the top centre. Ok ends placement
    /// as accepted, and Cancel ends it as cancelled.
    /// </summary>
    public void AddOkCancel(Garage.Window1 MainWindow)
    {
        if (MainWindow == null)
            return;
        MainWindow.uiPanel.Children.Clear();

        //Make sure the uiPanel is visible
        MainWindow.uiPanel.Visibility = Visibility.Visible;

        //Add an enabled Ok button
        MainWindow.uiPanel.IsEnabled = true;
        MainWindow.uiPanel.VerticalAlignment = VerticalAlignment.Top;
        MainWindow.uiPanel.HorizontalAlignment = HorizontalAlignment.Center;
        Button ok = new Button();
        ok.Name = "Ok";
        ok.Content = "Ok";
        ok.MinWidth = 60;
        ok.MinHeight = 30;
        ok.HorizontalAlignment = HorizontalAlignment.Left;
        ok.VerticalAlignment = VerticalAlignment.Top;
        ok.Margin = new Thickness(6.0);
        ok.Click += new RoutedEventHandler(OkButton_Click);
        MainWindow.uiPanel.Children.Add(ok);

        //Add an enabled Cancel button
        Button cancel = new Button();
        cancel.Name = "Cancel";
        cancel.Content = "Cancel";
        cancel.MinWidth = 60;
        cancel.MinHeight = 30;
        cancel.HorizontalAlignment = HorizontalAlignment.Left;
        cancel.VerticalAlignment = VerticalAlignment.Top;
        cancel.Margin = new Thickness(6.0);
        cancel.Click += new RoutedEventHandler(CancelButton_Click);
        MainWindow.uiPanel.Children.Add(cancel);
    }
    /// <summary>
    /// Cancel sets both flags, so DoModalPlacement returns false without touching the caller's
    /// opening.
    /// </summary>
    void CancelButton_Click(object obj, RoutedEventArgs ea)
    {
        ea.Handled = true;
        m_DidCancel = true;
        m_IsFinished = true;
    }
    /// <summary>
    /// Ok only ends the loop, so the moved copy is written back.
    /// </summary>
    void OkButton_Click(object obj, RoutedEventArgs ea)
    {
        ea.Handled = true;
        m_IsFinished = true;
    }
    #endregion //AddOkCancel
}

/*
 * Runs a modal pick of one opening on a wall in the engine view and returns its index in the
 * wall's Openings list, or -1. DoModalSelection hides the main window's data panels, disables its
 * menu and view box, and shows a Cancel button and a prompt. It then hooks engine mouse, key and
 * window-closed events and pumps messages with DoEvents until a handler sets m_IsFinished. Mouse
 * moves track the opening under the cursor in m_SelectedOpening and mark it with a green
 * highlight, and a click asks for confirmation while the highlight is red. Cancel, Escape or
 * closing the window set m_DidCancel, and the finally block removes the highlight and handlers and
 * restores the UI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SilverSharp;
using Garage;

/// <summary>
/// Lets the user pick an opening of a wall in the engine view.
/// </summary>
public class OpeningSelector : MessagePumper
{
    /// <summary>
    /// Set by the handlers to end the message loop in DoModalSelection; m_DidCancel marks that exit
    /// as a cancel.
    /// </summary>
    private bool m_IsFinished;
    private bool m_DidCancel;
    private Garage.Window1.WALL m_Wall;
    /// <summary>
    /// Opening currently under the cursor, set and cleared by Selector_EngineMouseMove; a confirmed
    /// click returns its index.
    /// </summary>
    private Garage.Window1.OPENING m_SelectedOpening;
    private string m_PromptMessage;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="PromptMessage"></param>
    public OpeningSelector(string PromptMessage)
    {
        // A null or empty prompt falls back to the default text.
        if (System.String.IsNullOrEmpty(PromptMessage) == true)
        {
            m_PromptMessage = "Move over an opening and click to select it.";
        }
        else
        {
            m_PromptMessage = PromptMessage;
        }
    }

    public int DoModalSelection(Window1 MainWindow, System.Windows.UIElement hostWindow, Window1.WALL wall)
    {
        int WINDOW_NOT_FOUND = -1;

        // Window Dependent Data
        Visibility gdisp, odisp, rodisp;

        // Initialize
        m_Wall = wall;

        // Check General Errors
        if (MainWindow == null ||
            hostWindow == null ||
            wall == null ||
            wall.Openings.Count < 1)
        {
            // Null arguments or a wall without openings return -1 before any UI is changed.
            return WINDOW_NOT_FOUND;
        }

        // Save data for restore
        gdisp = MainWindow.GarageData.Visibility;
        odisp = MainWindow.OpeningData.Visibility;
        rodisp = MainWindow.RemoveOpeningButton.Visibility;

        // Setup
        MainWindow.GarageData.Visibility = Visibility.Hidden;
        MainWindow.OpeningData.Visibility = Visibility.Hidden;
        MainWindow.RemoveOpeningButton.Visibility = System.Windows.Visibility.Collapsed;

        // Disabling the menu and view box keeps the user from starting other commands while the
        // loop below runs.
        MainWindow.groupViewBox.IsEnabled = false;
        MainWindow.menu1.IsEnabled = false;
        AddCancel(MainWindow);

        MainWindow.MyMessage(m_PromptMessage);

        try
        {
            // Closing the main window counts as a cancel, so the loop ends instead of pumping for
            // a closed window.
            MainWindow.Closed += new System.EventHandler(MainWindow_Closed);
            hostWindow.AddHandler(SilverSharp.EngineHost.EngineMouseLeftButtonDownEvent, new SilverSharp.EngineMouseButtonEventHandler(Selector_EngineMouseLeftButtonDown));
            hostWindow.AddHandler(SilverSharp.EngineHost.EngineMouseMoveEvent, new SilverSharp.EngineMouseEventHandler(Selector_EngineMouseMove));
            hostWindow.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(Selector_KeyDown);
            // The host needs focus so that its PreviewKeyDown handler receives the Escape key.
            hostWindow.Focus();

            // Run Loop
            m_IsFinished = false;
            m_DidCancel = false;
            // Each DoEvents call processes pending input, which is how the handlers get to set
            // m_IsFinished.
            while (m_IsFinished == false)
            {
                this.DoEvents();
            }
        }
        finally
        {
            // Cleanup
            RemoveHightlight();

            // Restore
            MainWindow.Closed -= new System.EventHandler(MainWindow_Closed);
            // Removing with new delegates works because delegates with the same target and method
            // compare equal.
            hostWindow.PreviewKeyDown -= new System.Windows.Input.KeyEventHandler(Selector_KeyDown);
            hostWindow.RemoveHandler(SilverSharp.EngineHost.EngineMouseLeftButtonDownEvent, new SilverSharp.EngineMouseButtonEventHandler(Selector_EngineMouseLeftButtonDown));
            hostWindow.RemoveHandler(SilverSharp.EngineHost.EngineMouseMoveEvent, new SilverSharp.EngineMouseEventHandler(Selector_EngineMouseMove));

            // Clearing uiPanel removes the Cancel button added by AddCancel.
            MainWindow.uiPanel.Children.Clear();
            MainWindow.uiPanel.Visibility = Visibility.Hidden;

            MainWindow.GarageData.Visibility = gdisp;
            MainWindow.OpeningData.Visibility = odisp;
            MainWindow.RemoveOpeningButton.Visibility = rodisp;

            MainWindow.menu1.IsEnabled = true;
            MainWindow.groupViewBox.IsEnabled = true;
        }

        MainWindow.MyMessage("");

        // Errors
        if (m_SelectedOpening == null || m_DidCancel == true)
        {
            // If no opening is under the cursor at exit, or the user cancels by button, Escape or
            // window close, the result is -1. Otherwise it is the opening's index, for example 1
            // when the second of three openings was confirmed.
            return WINDOW_NOT_FOUND;
        }

        // Valid Window selected
        return m_Wall.Openings.IndexOf(m_SelectedOpening);
    }

    private void MainWindow_Closed(object sender, System.EventArgs e)
    {
        m_DidCancel = true;
        m_IsFinished = true;
    }

    /// <summary>
    /// Shows a Cancel button on the main window's panel.
    /// </summary>
    /// <param name="MainWindow"></param>
    public void AddCancel(Window1 MainWindow)
    {
        if (MainWindow == null)
            return;

        // Any earlier contents of the panel are replaced by the single Cancel button.
        MainWindow.uiPanel.Children.Clear();
        MainWindow.uiPanel.Visibility = Visibility.Visible;
        MainWindow.uiPanel.IsEnabled = true;

        MainWindow.uiPanel.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
        MainWindow.uiPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

        Button myButton1 = new Button();
        myButton1.Name = "Cancel";
        myButton1.Content = "Cancel";
        myButton1.MinWidth = 60;
        myButton1.MinHeight = 30;
        myButton1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        myButton1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
        myButton1.Margin = new System.Windows.Thickness(6);
        // The click sets both flags, so DoModalSelection's loop ends with a cancel.
        myButton1.Click += new RoutedEventHandler(CancelButton_Click);
        MainWindow.uiPanel.Children.Add(myButton1);
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        m_DidCancel = true;
        m_IsFinished = true;
    }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        m_DidCancel = false;
        m_IsFinished = true;
    }

    /// <summary>
    /// A click only marks the event handled unless an opening is under the cursor. Confirming the
    /// prompt ends the loop with m_DidCancel still false, while declining restores the green
    /// highlight.
    /// </summary>
    public void Selector_EngineMouseLeftButtonDown(object sender, SilverSharp.EngineMouseButtonEventArgs e)
    {
        // Check if we clicked onto a window
        if (m_SelectedOpening != null)
        {
            // Variables
            System.Windows.Rect hRect;

            // Get the opening rectangle
            m_SelectedOpening.GetHoleRect(out hRect);

            // Highlight as DELETE
            HighlightOpening(hRect, SilverSharp.SILVER_COLORS.light_red);

            // ask to remove window
            if (SilverSharp.SC.ask_yn("Do you wish to remove this opening?") == true)
            {
                m_IsFinished = true;
            }

            // Window was not removed, turn back to "valid colors"
            else
            {
                // Back to valid ...
                HighlightOpening(hRect, SilverSharp.SILVER_COLORS.light_green);
            }
        }

        e.Handled = true;
    }

    /// <summary>
    /// The first opening whose hole contains the cursor wins. The highlight is redrawn only when
    /// that opening differs from the current selection, so moving inside the same hole causes no
    /// redraw.
    /// </summary>
    public void Selector_EngineMouseMove(Object sender, SilverSharp.EngineMouseEventArgs e)
    {
        bool overOpening = false;

        // Iterate through all the openings of this wall
        foreach (Window1.OPENING opng in m_Wall.Openings)
        {
            // Hilite Door or Window
            if (opng.HoleContains(e.X, e.Y) == true)
            {
                overOpening = true;

                // Not yet hi-lited
                if (opng != m_SelectedOpening)
                {
                    // Get Hole Bound
                    opng.GetHoleRect(out System.Windows.Rect hRect);

                    // Create and apply highlight rectangle
                    HighlightOpening(hRect, SilverSharp.SILVER_COLORS.light_green);
                }

                m_SelectedOpening = opng;

                break;
            }
        }

        // Leaving all holes clears the selection and highlight once; later moves outside them do
        // nothing more, since m_SelectedOpening is already null.
        if (overOpening == false)
        {
            if (m_SelectedOpening != null)
            {
                m_SelectedOpening = null;
                RemoveHightlight();
            }
        }
    }

    public static void RemoveHightlight()
    {
        // Deletes the highlight and refreshes the view only when a highlight entity exists.
        if (SC.is_entity("\\highlight") == true)
        {
            Window1.DeleteObject("\\highlight");
            SilverSharp.SC.ss_command("refresh all");
        }
    }

    /// <summary>
    /// Draws a highlight rectangle around an opening.
    /// </summary>
    /// <param name="hRect"></param>
    /// <param name="the_color"></param>
    public static void HighlightOpening(System.Windows.Rect hRect, SilverSharp.SS_RGB the_color)
    {
        SilverSharp.SS_XYZ[] points = new SilverSharp.SS_XYZ[4];

        // Screen refresh is switched off while the old highlight is deleted and the new object and
        // pen are set up. It is put back to its prior value before the polygon is drawn.
        bool prior_cv_refresh = SilverSharp.State.CV_REFRESH;
        SilverSharp.State.CV_REFRESH = false;

        RemoveHightlight();

        // Create Points
        points[0].x = hRect.Left;
        // Corners go left-top, right-top, right-bottom, left-bottom, so the polygon traces the
        // rectangle's outline, all at z = -10.
        points[0].y = hRect.Top;
        points[0].z = -10;
        points[1].x = hRect.Right;
        points[1].y = hRect.Top;
        points[1].z = -10;
        points[2].x = hRect.Right;
        points[2].y = hRect.Bottom;
        points[2].z = -10;
        points[3].x = hRect.Left;
        points[3].y = hRect.Bottom;
        points[3].z = -10;

        Window1.CreateObjectAtRoot("highlight");
        SilverSharp.SC.ss_command("pen current color {0} width wide", the_color);

        SilverSharp.State.CV_REFRESH = prior_cv_refresh;

        SilverSharp.SC.draw_polygon(points);
    }

    /// <summary>
    /// Escape ends the loop as a cancel, the same as the Cancel button.
    /// </summary>
    private void Selector_KeyDown(Object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Cancel Command
        if (e.Key == Key.Escape)
        {
            e.Handled = true;
            m_IsFinished = true;
            m_DidCancel = true;
        }
    }

}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Interop;

namespace SilverSharp
{
    /// <summary>
    /// The engine's view in WPF: an EngineControl in a WindowsFormsHost, placed into the element it is given.
    /// The engine window's mouse messages come out as the Engine* routed events, which bubble up from here;
    /// its key messages reach WPF through the WindowsFormsHost (as KeyDown on the focused host, bubbling).
    /// </summary>
    public class EngineHost : Decorator
    {
        public static readonly RoutedEvent EngineMouseLeftButtonDownEvent = EventManager.RegisterRoutedEvent(
            "EngineMouseLeftButtonDown", RoutingStrategy.Bubble, typeof(EngineMouseButtonEventHandler), typeof(EngineHost));
        public static readonly RoutedEvent EngineMouseLeftButtonUpEvent = EventManager.RegisterRoutedEvent(
            "EngineMouseLeftButtonUp", RoutingStrategy.Bubble, typeof(EngineMouseButtonEventHandler), typeof(EngineHost));
        public static readonly RoutedEvent EngineMouseMoveEvent = EventManager.RegisterRoutedEvent(
            "EngineMouseMove", RoutingStrategy.Bubble, typeof(EngineMouseEventHandler), typeof(EngineHost));
        public static readonly RoutedEvent EngineMouseWheelEvent = EventManager.RegisterRoutedEvent(
            "EngineMouseWheel", RoutingStrategy.Bubble, typeof(EngineMouseWheelEventHandler), typeof(EngineHost));

        readonly EngineView m_View;

        /// <summary>
        /// Opens an engine view as the child of <paramref name="host"/> (e.g. a Viewbox).
        /// Throws ApplicationException when the engine isn't started, as EngineControl does.
        /// </summary>
        public EngineHost(Decorator host)
        {
            // The view keeps this host, so its WndProc can raise the routed events from here.
            m_View = new EngineView(this);
            this.Child = new WindowsFormsHost { Child = m_View };
            this.Focusable = true;
            // Hooked to Loaded, because before that FromVisual finds no HwndSource for the host.
            this.Loaded += this.SetFrameWindow;
            if (host is Viewbox) //a Viewbox child has no size of its own: take the Viewbox's, so engine pixels stay unscaled
            {
                // ActualWidth and ActualHeight are 0 until the Viewbox is laid out. The
                // SizeChanged handler then supplies the size.
                this.Width = host.ActualWidth;
                this.Height = host.ActualHeight;
                host.SizeChanged += (sender, e) => { this.Width = e.NewSize.Width; this.Height = e.NewSize.Height; };
            }
            // Placed last, once Child, Width and Height are set.
            host.Child = this;
        }

        public event EngineMouseButtonEventHandler EngineMouseLeftButtonDown
        {
            add { AddHandler(EngineMouseLeftButtonDownEvent, value); }
            remove { RemoveHandler(EngineMouseLeftButtonDownEvent, value); }
        }

        public event EngineMouseButtonEventHandler EngineMouseLeftButtonUp
        {
            add { AddHandler(EngineMouseLeftButtonUpEvent, value); }
            remove { RemoveHandler(EngineMouseLeftButtonUpEvent, value); }
        }

        public event EngineMouseEventHandler EngineMouseMove
        {
            add { AddHandler(EngineMouseMoveEvent, value); }
            remove { RemoveHandler(EngineMouseMoveEvent, value); }
        }

        public event EngineMouseWheelEventHandler EngineMouseWheel
        {
            add { AddHandler(EngineMouseWheelEvent, value); }
            remove { RemoveHandler(EngineMouseWheelEvent, value); }
        }

        /// <summary>
        /// The command sent to the engine whenever the view is activated or resized (e.g. "zoom visible").
        /// </summary>
        public string AutoZoomCommand
        {
            // Set only. The value goes straight to the view.
            set { m_View.EnableAutoZoom(value); }
        }

        unsafe void SetFrameWindow(object sender, RoutedEventArgs e)
        {
            if (PresentationSource.FromVisual(this) is HwndSource source) //the WPF window owns the engine's dialogs
            {
                NativeMethods.engine_set_frame_window((HWND__*)source.Handle);
            }
        }

        // A message of the engine window, turned into the routed event that the callers handle
        void OnMouseMessage(int msg, int wParam, int lParam)
        {
            switch (msg)
            {
                case 0x0200: //WM_MOUSEMOVE
                    RaiseEvent(new EngineMouseEventArgs(EngineMouseMoveEvent, this, wParam, lParam));
                    break;
                case 0x0201: //WM_LBUTTONDOWN
                // A double click is raised as another button-down, with its last argument true.
                case 0x0203: //WM_LBUTTONDBLCLK
                    RaiseEvent(new EngineMouseButtonEventArgs(EngineMouseLeftButtonDownEvent, this, wParam, lParam,
                                            MouseButton.Left, MouseButtonState.Pressed, msg == 0x0203));
                    break;
                case 0x0202: //WM_LBUTTONUP
                    RaiseEvent(new EngineMouseButtonEventArgs(EngineMouseLeftButtonUpEvent, this, wParam, lParam,
                                            MouseButton.Left, MouseButtonState.Released, false));
                    break;
                case 0x020A: //WM_MOUSEWHEEL, whose point is on the screen: make it the view's, as the others are
                    // The words are cast to short, so negative screen coordinates keep their sign,
                    // as on a monitor left of the primary one.
                    System.Drawing.Point p = m_View.PointToClient(new System.Drawing.Point((short)lParam, (short)(lParam >> 16)));
                    // Packed the way lParam is, with y in the high word and x in the low. For
                    // example, x=10 and y=20 give 0x0014000A.
                    RaiseEvent(new EngineMouseWheelEventArgs(EngineMouseWheelEvent, this, wParam, (p.Y << 16) | (p.X & 0xFFFF)));
                    break;
            }
        }

        // The EngineControl that the host shows: it hands its window's mouse messages to the host
        sealed class EngineView : EngineControl
        {
            readonly EngineHost m_Host;

            internal EngineView(EngineHost host)
            {
                m_Host = host;
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // Mouse messages go to the host first and are still passed to base, so the engine
                // handles them too. Other buttons in this range reach OnMouseMessage and are
                // ignored there.
                if (m.Msg >= 0x0200 && m.Msg <= 0x020A) //WM_MOUSEFIRST .. WM_MOUSEWHEEL
                {
                    // ToInt64 with an unchecked cast keeps the low 32 bits. ToInt32 would throw on
                    // a 64-bit process when the value does not fit.
                    m_Host.OnMouseMessage(m.Msg, unchecked((int)m.WParam.ToInt64()), unchecked((int)m.LParam.ToInt64()));
                }
                base.WndProc(ref m);
            }
        }
    }
}

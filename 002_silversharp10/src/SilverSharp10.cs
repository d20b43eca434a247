/*
 * Hosts a native engine inside a WinForms control and turns its raw Win32 mouse data into
 * WPF-style routed event arguments. EngineApp owns one engine session in static state: StartUp
 * allocates the native init struct, registers managed callbacks and starts the engine, and Exit
 * unregisters them and frees the struct. EngineControl can only be built after StartUp succeeds.
 * When it loads, it opens its own window as an engine view, and when disposed, it closes that
 * view. The mouse event args classes decode the packed wParam and lParam words into positions,
 * button states and wheel deltas.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
namespace SilverSharp
{
    /// <summary>
    /// Static owner of the single engine session; s_EIS being non-null is the one marker that
    /// StartUp has succeeded and Exit has not yet run.
    /// </summary>
    public static class EngineApp{
        /// <summary>
        /// Allocated with the native allocator in StartUp and freed with the native delete, either
        /// when initialization fails or in Exit.
        /// </summary>
        static unsafe sdc.EngineInitStruct* s_EIS = null;
        static bool s_AllowDemoMode = false;
        /// <summary>
        /// Each delegate handed to the native setters is kept in a static field so the garbage
        /// collector cannot reclaim it while native code still holds its function pointer.
        /// </summary>
        static MyQMessageDelegate s_QMessageDelegate = null;
        static MyErrorDelegate s_ErrorDelegate = null;
        static MyLocationChangeDelegate s_LocationChangeDelegate = null;
        static MyStatusChangeDelegate s_StatusChangeDelegate = null;
        static MyMessageAreaConfigureDelegate
                                s_MessageAreaConfigureDelegate = null;
        static MyMessageAreaWriteDelegate s_MessageAreaWriteDelegate =
                                                               null;
        static MyTempfileCreateDelegate s_TempfileCreateDelegate = null;
        static MyTempfileCloseDelegate s_TempfileCloseDelegate = null;
        internal static string s_LastError = null;
            public static unsafe bool IsInitialized
            {
    [return: MarshalAs( UnmanagedType.U1)] get
                {
                    return s_EIS != null;
                    }
                }
    public static unsafe bool AllowDemoMode
    {
        [return: MarshalAs( UnmanagedType.U1)] get
        {
            return s_AllowDemoMode;
            }
        // The flag is copied into the init struct only during StartUp, so changing it once the
        // engine is running would have no effect; hence the exception.
        [param: MarshalAs( UnmanagedType.U1)] set
        {
            if (s_EIS != null)
            {
                throw new Exception("EngineApp.AllowDemoMode must be " +
                                                "set before calling EngineApp.Startup");
            }
            s_AllowDemoMode = value;
        }
    }
    public static string ErrorMessage
    {
        get
        {
            return s_LastError;
        }
    }
    /// <summary>
    /// Folder of the executing assembly, falling back to the relative ".\\" when the assembly has
    /// no file location.
    /// </summary>
    public static string ModuleFolder
    {
        get
        {
            Assembly ea = Assembly.GetExecutingAssembly();
            if (ea != null && !string.IsNullOrEmpty(ea.Location))
            {
                   return System.IO.Path.GetDirectoryName(ea.Location);
                }
            return ".\\";
        }
    }
    /// <summary>
    /// Starts the engine with the given environment file (relative to ModuleFolder) and registers its callbacks.
    /// Returns false, with ErrorMessage set, when the engine refuses to start.
    /// </summary>
    [return: MarshalAs( UnmanagedType.U1)]
    public static unsafe bool StartUp(string env_file)
    {
        // A second call while already started returns true without re-registering handlers or
        // touching the existing struct.
        if (s_EIS != null)
        {
            return true;
        }
        // Cleared so that ErrorMessage reflects only errors from this attempt.
        s_LastError = null;
        // Zeroing the new block means every field not set below starts at zero, including the
        // bytes after the copied path.
        s_EIS = (sdc.EngineInitStruct*)NativeMethods.@new((uint)sizeof(sdc.EngineInitStruct));
        *s_EIS = default(sdc.EngineInitStruct);
        // Path.Combine returns env_file unchanged when it is already absolute. Encoding.Default
        // gives the system ANSI bytes that the sbyte buffer expects.
        byte[] path = System.Text.Encoding.Default.GetBytes(System.IO.Path.Combine(ModuleFolder, env_file));
        // Copies at most 259 bytes; a longer path is cut off silently.
        for (int i = 0; i < path.Length && i < 259; i++)
        {
            s_EIS->env_file[i] = (sbyte)path[i];
        }
        s_EIS->allow_demo_mode = s_AllowDemoMode ? 1 : 0;
        s_QMessageDelegate = new MyQMessageDelegate(NativeMethods.OnQMessage);
        s_ErrorDelegate = new MyErrorDelegate(NativeMethods.OnStartUpError); //while starting, an error is the reason the start fails
        s_LocationChangeDelegate = new MyLocationChangeDelegate(NativeMethods.OnLocationChange);
        s_StatusChangeDelegate = new MyStatusChangeDelegate(NativeMethods.OnStatusChange);
        s_MessageAreaConfigureDelegate = new MyMessageAreaConfigureDelegate(NativeMethods.OnMessageAreaConfigure);
        s_MessageAreaWriteDelegate = new MyMessageAreaWriteDelegate(NativeMethods.OnMessageAreaWrite);
        s_TempfileCreateDelegate = new MyTempfileCreateDelegate(NativeMethods.OnTempfileCreate);
        s_TempfileCloseDelegate = new MyTempfileCloseDelegate(NativeMethods.OnTempfileClose);
        // Handlers are registered before engine_initialize so that callbacks raised during startup
        // already reach managed code.
        NativeMethods.set_qmessage_handler(s_QMessageDelegate);
        NativeMethods.set_show_error_handler(s_ErrorDelegate);
        NativeMethods.set_location_change_handler(s_LocationChangeDelegate);
        NativeMethods.set_status_change_handler(s_StatusChangeDelegate);
        NativeMethods.set_message_area_configure_handler(s_MessageAreaConfigureDelegate);
        NativeMethods.set_message_area_write_handler(s_MessageAreaWriteDelegate);
        NativeMethods.set_tempfile_create_handler(s_TempfileCreateDelegate);
        NativeMethods.set_tempfile_close_handler(s_TempfileCloseDelegate);
        if (NativeMethods.engine_initialize(s_EIS) == 0)
        {
            // Freeing the struct and resetting the pointer leaves IsInitialized false, so StartUp
            // can be called again.
            NativeMethods.delete(s_EIS);
            s_EIS = null;
            return false;
        }
        s_ErrorDelegate = new MyErrorDelegate(NativeMethods.OnShowError); //once started, errors go to Events.ShowError
        NativeMethods.set_show_error_handler(s_ErrorDelegate);
        return true;
    }
    public static unsafe void Exit()
    {
        NativeMethods.set_qmessage_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_location_change_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_message_area_configure_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_message_area_write_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_show_error_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_status_change_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_tempfile_create_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        NativeMethods.set_tempfile_close_handler(null); //remove handler so we won't be called after .NET objects are unloaded
        // Delegates are released only after every native handler has been cleared, so native code
        // never holds a pointer to a collected delegate.
        s_QMessageDelegate = null;
        s_ErrorDelegate = null;
        s_LocationChangeDelegate = null;
        s_StatusChangeDelegate = null;
        s_MessageAreaConfigureDelegate = null;
        s_MessageAreaWriteDelegate = null;
        s_TempfileCreateDelegate = null;
        s_TempfileCloseDelegate = null;
        NativeMethods.engine_set_frame_window(null);
        // The engine is quit and the struct freed only if StartUp succeeded; calling Exit without
        // a running engine just clears handlers.
        if (s_EIS != null)
        {
            NativeMethods.engine_quit();
            // Posts WM_QUIT to the calling thread's message queue, which ends that thread's
            // message loop.
            NativeMethods.PostQuitMessage(0);
            NativeMethods.delete(s_EIS);
        }
        s_EIS = null;
    }
    /// <summary>
    /// Copies a null-terminated native ANSI string into s_LastError, replacing any earlier message.
    /// </summary>
    internal static unsafe void SetTheError(sbyte* error_msg)
    {
        s_LastError = new string(error_msg);
    }
}
public partial class EngineControl : UserControl
{
    /// <summary>
    /// Cached from Handle in LoadEngine and compared against incoming messages in WndProc; null
    /// until the control has loaded.
    /// </summary>
    unsafe HWND__* m_hWnd = null;
    int m_SDCHandle = 0; //0 = closed
    string m_AutoZoomCommand = null;
    System.ComponentModel.Container components = null;
    /// <summary>
    /// If anything before should_dispose = false throws, including the not-started check, the
    /// finally block disposes the half-built control before the exception propagates.
    /// </summary>
    public unsafe EngineControl()
    {
        bool should_dispose = true; //assume failure
        try
        {
            if (!EngineApp.IsInitialized)
            {
                throw new ApplicationException("You must call EngineApp.Startup() before creating EngineControl objects");
            }
            this.InitializeComponent();
            this.m_SDCHandle = 0;
            this.m_hWnd = null;
            this.m_AutoZoomCommand = null;
                // A zero size keeps OnResize from zooming until the host gives the control a real
                // size.
                this.Width = 0;
                this.Height = 0;
            this.Load += this.LoadEngine;
            should_dispose = false;
        }
        finally
        {
            if (should_dispose)
            {
                base.Dispose(true);
            }
        }
    }
    /// <summary>
    /// Reading Handle forces the window to be created, and that window becomes the engine view.
    /// </summary>
    unsafe void LoadEngine(object sender, EventArgs e)
    {
        m_hWnd = (HWND__*)this.Handle;
        m_SDCHandle = NativeMethods.sdc_open(m_hWnd);
        if (this.TopLevelControl != null) //the form the engine's own dialogs belong to (EngineHost sets it in WPF)
        {
            NativeMethods.engine_set_frame_window((HWND__*)this.TopLevelControl.Handle);
        }
    }
    /// <summary>
    /// Safe to call twice: the handle is reset to 0, so the native close runs at most once.
    /// </summary>
    void ReleaseEngine()
    {
        Load -= this.LoadEngine;
        this.m_AutoZoomCommand = null;
        this.components?.Dispose();
        this.components = null;
        if (m_SDCHandle != 0)
        {
            NativeMethods.cv_set(12, 0); //hide site links
            NativeMethods.sdc_close(m_SDCHandle);
            m_SDCHandle = 0;
        }
    }
        /// <summary>
        /// Both paint overrides are empty so WinForms draws nothing over the window that the engine
        /// renders into.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
        }
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Zero-width or zero-height resizes, such as the initial 0x0, do not trigger a zoom.
        if (this.Width != 0 && this.Height != 0)
        {
            CourtesyZoom();
        }
    }
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            cp.Style |= 0x56000000; //WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
            return cp;
        }
    }
    protected override unsafe void WndProc(ref Message m)
    {
        if (m.Msg == /*WM_ERASEBKGND*/ 0x0014)
        {
            // Only background erasing for the engine's own window is swallowed. Messages for any
            // other handle still reach the base handler.
            if (m.HWnd == new IntPtr(m_hWnd))
            {
                return;
            }
        }
        base.WndProc(ref m);
    }
    /// <summary>
    /// Runs the stored zoom command only when sys_window() is positive, the window exists and a
    /// command is set; otherwise it does nothing.
    /// </summary>
    protected unsafe void CourtesyZoom()
    {
        NativeString nszcommand = null;
        if (NativeMethods.sys_window() > 0 && this.IsHandleCreated 
                    && !string.IsNullOrEmpty(m_AutoZoomCommand))
        {
            nszcommand = new NativeString(m_AutoZoomCommand);
            try
            {
                // The value under key 12 is saved, cleared while the command runs, then restored,
                // so the command runs without site links whatever the prior setting was.
                int focus_save = NativeMethods.cv_get(12);
                NativeMethods.cv_set(12, 0); //no site links
                NativeMethods.ss_command(nszcommand);
                NativeMethods.cv_set(12, focus_save);
                // A repaint is requested only when site links were already off, because no restore
                // drew them back.
                if (focus_save == 0)
                {
                    this.Invalidate();
                }
            }
            finally
            {
                // The native copy of the command is freed even if the engine command throws.
                nszcommand.Dispose();
            }
        }
    }
    private void InitializeComponent()
    {
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.SuspendLayout();
        this.ResumeLayout(false);
    }
    /// <exclude/>
    [return: MarshalAs( UnmanagedType.U1)]
    public unsafe bool Activate()
    {
        // Returns true only when the window exists, the view is open and sdc_goto reports success;
        // only then is the courtesy zoom applied.
        bool activated = false;
        if (m_hWnd != null)
        {
            if (m_SDCHandle != 0 && NativeMethods.sdc_goto(m_SDCHandle) != 0)
            {
                this.CourtesyZoom();
                activated = true;
            }
        }
        return activated;
    }
    /// <summary>
    /// Null or empty turns auto-zoom off. Any other string replaces the old command, so replacing
    /// invalidates twice. The new command first runs on the next non-zero resize or Activate, not
    /// here.
    /// </summary>
    public void EnableAutoZoom(string zoom_command)
    {
        if (m_AutoZoomCommand != null)
        {
            m_AutoZoomCommand = null;
            this.Invalidate();
        }
        if (!string.IsNullOrEmpty(zoom_command))
        {
            m_AutoZoomCommand = zoom_command;
            this.Invalidate();
        }
    }
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs( UnmanagedType.U1)] bool disposing)
    {
        // On the finalizer path only the base class is cleaned up; the native view is closed only
        // on an explicit Dispose.
        if (!disposing) 
        {
            base.Dispose(false);
        }
        else
        {
            try
            {
                ReleaseEngine();
            }
            finally
            {
                // The base dispose runs even if closing the native view throws.
                base.Dispose(true);
            }
        }
    }
}//EngineControl
/// <summary>
/// Decodes standard Win32 mouse-message parameters. lParam holds the client coordinates, and wParam
/// holds the MK_ key-state flags.
/// </summary>
public class EngineMouseEventArgs : RoutedEventArgs
{
    internal long m_TimeStamp;
    internal int m_wParam;
    internal int m_lParam;
    internal double m_X;
    internal double m_Y;
    public EngineMouseEventArgs(RoutedEvent routedEvent, object Source,
                                                int wParam, int lParam)
            : base(routedEvent, Source)
    {
        m_wParam = wParam;
        m_lParam = lParam;
        m_TimeStamp = DateTime.Now.Ticks;
        // The casts take the signed low and high 16 bits; for example, lParam 0x00200010 gives X =
        // 16 and Y = 32, and a high word of 0xFFFF gives Y = -1.
        m_X = (short)lParam;
        m_Y = (short)(lParam >> 16);
    }
    public double X
    {
        get
        {
            return m_X;
        }
    }
    public double Y
    {
        get
        {
            return m_Y;
        }
    }
    /// <summary>
    /// Ticks are 100-nanosecond units of local time, so the difference between two stamps gives the
    /// elapsed time between events.
    /// </summary>
    public long TimeStamp //DateTime is determined by wall-clock
    {
        get
        {
            return m_TimeStamp;
        }
    }
    public MouseButtonState LeftButton
    {
        get
        {
            // Each button reads one MK_ flag bit: left is bit 0, right bit 1, middle bit 4, X1 bit
            // 5 and X2 bit 6. A bit value of 0 maps to Released and 1 to Pressed; for example,
            // wParam 0x11 reports left and middle as Pressed.
            return (MouseButtonState)(m_wParam & 0x1);
        }
    }
    public MouseButtonState RightButton
    {
        get
        {
            return (MouseButtonState)((m_wParam >> 1) & 0x1);
        }
    }
    public MouseButtonState MiddleButton
    {
        get
        {
            return (MouseButtonState)((m_wParam >> 4) & 0x1);
        }
    }
    public MouseButtonState XButton1
    {
        get
        {
            return (MouseButtonState)((m_wParam >> 5) & 0x1);
        }
    }
    public MouseButtonState XButton2
    {
        get
        {
            return (MouseButtonState)((m_wParam >> 6) & 0x1);
        }
    }
}
public class EngineMouseButtonEventArgs : EngineMouseEventArgs
{
    internal MouseButton m_Button;
    internal MouseButtonState m_ButtonState;
    internal int m_ClickCount;
    public EngineMouseButtonEventArgs(RoutedEvent routedEvent, object Source,
                                            int wParam, int lParam,
                                            MouseButton button, MouseButtonState bstate,
                                            [MarshalAs( UnmanagedType.U1)] bool is_double_click)
                : base(routedEvent, Source, wParam, lParam)
    {
        m_Button = button;
        m_ButtonState = bstate;
        // Only single and double clicks are distinguished, so ClickCount is either 1 or 2.
        m_ClickCount = is_double_click ? 2 : 1;
    }
    public MouseButton ChangedButton
    {
        get
        {
            return m_Button;
        }
    }
    public MouseButtonState ButtonState
    {
        get
        {
            return m_ButtonState;
        }
    }
    public int ClickCount
    {
        get
        {
            return m_ClickCount;
        }
    }
}
public class EngineMouseWheelEventArgs : EngineMouseEventArgs
{
    internal int m_Delta;
    public EngineMouseWheelEventArgs(RoutedEvent routedEvent, object Source,
                                                int wParam, int lParam)
                : base(routedEvent, Source, wParam, lParam)
    {
        // The wheel delta is the signed high word of wParam; for example, 0xFF880000 gives -120.
        // The low word still holds the key flags that the base class's button properties read.
        m_Delta = (short)(wParam >> 16);
    }
    public int Delta
    {
        get
        {
            return m_Delta;
        }
    }
}
} //end SilverSharp namespace

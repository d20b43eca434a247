// The state and helpers that Module1's C++/CLI start-up and atexit code (oc, ov…qz, _atexit_helper) uses.
// The binding never runs that code: it is kept as it came out of the C++/CLI build.
internal partial class Module1 {
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    internal static bool mf, mg, mh, ml;
    internal static int mi;
    internal static unsafe delegate*<void>* mq;
    internal static unsafe delegate*<void>* mr;
    internal static uint mp;

    internal static void od() {
        _app_exit_callback();
    }

    internal static bool pd() {
        return System.AppDomain.CurrentDomain.IsDefaultAppDomain();
    }

    internal static bool pe() {
        return __native_dllmain_reason != uint.MaxValue;
    }

    internal static void ph() {
        _initatexit_app_domain();
        mf = true;
    }

    internal static unsafe void px(h.LanguageSupport* a) {
        _initatexit_m();
        mh = true;
        mg = true;
    }

    internal static void qa() {
        _exit_callback();
        qo();
    }

    internal static unsafe void qm(object value) {
        ms = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
    }

    internal static object qn() {
        object handle = qk();
        return handle == null ? null : ((System.Runtime.InteropServices.GCHandle)handle).Target;
    }

    internal static unsafe void qo() {
        object handle = qk();
        if (handle != null) {
            ((System.Runtime.InteropServices.GCHandle)handle).Free();
            ms = null;
        }
    }

    internal static unsafe int _atexit_m(delegate*<void> func) {
        fixed (uint* size = &mp)
        fixed (delegate*<void>** end = &mr)
        fixed (delegate*<void>** begin = &mq)
            return _atexit_helper(func, size, end, begin);
    }

    // Calls the registered exit functions, last registered first.
    static unsafe void RunExitList(delegate*<void>* begin, delegate*<void>* end) {
        if (begin == null) {
            return;
        }
        begin = (delegate*<void>*)DecodePointer(begin);
        end = (delegate*<void>*)DecodePointer(end);
        while (--end >= begin) {
            if (*end != null) {
                (*end)();
            }
        }
    }

    internal static unsafe void _app_exit_callback() {
        RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
    }

    internal static unsafe void _exit_callback() {
        RunExitList(mq, mr);
    }
}

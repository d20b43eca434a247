/*
 * Runs pending WPF dispatcher work on the calling thread. DoEvents pushes a nested frame and
 * queues ExitFrame at Input priority, so work queued at Input or higher priority runs before
 * ExitFrame ends the frame.
 */
using System.Windows.Threading;

public abstract class MessagePumper
{
    private DispatcherFrame m_Frame;

    public void DoEvents()
    {
        m_Frame = new DispatcherFrame();

        Dispatcher.CurrentDispatcher.BeginInvoke(
            DispatcherPriority.Input,
            new DispatcherOperationCallback(ExitFrame),
            this);
        Dispatcher.PushFrame(m_Frame);

        m_Frame = null;
    }

    private object ExitFrame(object f)
    {
        ((MessagePumper)f).m_Frame.Continue = false;
        return null;
    }
}

/*
 * Checks the AxMsPaintCallerCtrl wrapper with no ActiveX object behind it. Calls that forward to
 * the control must throw InvalidActiveXStateException naming the method. The event sink, called
 * directly as the control would call it, must raise the wrapper's PaintUpdated and PaintClosed
 * with the wrapper as sender. The nested Picture class supplies the StdPicture values that the
 * events carry.
 */
namespace AxMSRPPaintCaller.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The wrapper as a program uses it, before (and off Windows, without) the ActiveX control.
    /// </summary>
    public class AxMsPaintCallerCtrlTests
    {
        [Fact]
        public void OpeningAndSavingNeedTheActiveXControl()
        {
            AxMsPaintCallerCtrl control = new AxMsPaintCallerCtrl();
            string path = "picture.bmp";

            // The wrapper is never placed on a form or created, so each forwarding call has no
            // control to invoke.
            AssertInvalidState("SetInitialPictureFilePath", () => control.SetInitialPictureFilePath(ref path));
            AssertInvalidState("DoEdit", control.DoEdit);
            AssertInvalidState("DoSavePicture", control.DoSavePicture);
        }

        [Fact]
        public void PaintUpdatedReachesHandlersAndHandsBackTheirPicture()
        {
            AxMsPaintCallerCtrl control = new AxMsPaintCallerCtrl();
            AxMsPaintCallerCtrlEventMulticaster sink = new AxMsPaintCallerCtrlEventMulticaster(control);
            stdole.StdPicture picture = new Picture();
            stdole.StdPicture sent = picture;
            // With no handler attached, the sink must leave the ref argument as it was and not
            // throw.
            sink.PaintUpdated(ref picture);
            Assert.Same(sent, picture);

            stdole.StdPicture replacement = new Picture();
            object sender = null;
            stdole.StdPicture received = null;
            // The handler replaces e.newPicture, and the sink must copy that back into the ref
            // argument, so a handler's picture reaches whoever raised the event.
            control.PaintUpdated += (s, e) => { sender = s; received = e.newPicture; e.newPicture = replacement; };
            sink.PaintUpdated(ref picture);

            Assert.Same(control, sender);
            Assert.Same(sent, received);
            Assert.Same(replacement, picture);
        }

        [Fact]
        public void PaintClosedReachesHandlers()
        {
            AxMsPaintCallerCtrl control = new AxMsPaintCallerCtrl();
            AxMsPaintCallerCtrlEventMulticaster sink = new AxMsPaintCallerCtrlEventMulticaster(control);
            // Raising PaintClosed with no subscribers must not throw.
            sink.PaintClosed();

            object sender = null;
            control.PaintClosed += (s, e) => sender = s;
            sink.PaintClosed();

            Assert.Same(control, sender);
        }

        private static void AssertInvalidState(string method, Action call)
        {
            AxHost.InvalidActiveXStateException e = Assert.Throws<AxHost.InvalidActiveXStateException>(call);
            // Matching "Invoke:" plus the name ties each failure to the call that was made.
            Assert.Contains("Invoke:" + method, e.ToString());
        }

        /// <summary>
        /// A picture for the events: COM cannot create stdole.StdPictureClass here.
        /// </summary>
        private class Picture : stdole.StdPicture
        {
            /// <summary>
            /// Every value is zero, because these tests compare only object identity.
            /// </summary>
            public int Handle { get { return 0; } }
            public int hPal { get; set; }
            public short Type { get { return 0; } }
            public int Width { get { return 0; } }
            public int Height { get { return 0; } }
            public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds) { }
        }
    }
}

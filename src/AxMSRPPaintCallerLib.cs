namespace AxMSRPPaintCaller
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Represents the Windows ActiveX control MsPaintCallerCtrl.
    /// </summary>
    [DefaultEvent("PaintUpdated"), DesignTimeVisible(true), ClsidAttribute("{5cd494e4-e459-4413-bbf0-d8236f2cd706}")]
    public class AxMsPaintCallerCtrl : AxHost
    {
        /// <summary>
        /// This stays null until AttachInterfaces succeeds. Every invoke method checks it and
        /// throws InvalidActiveXStateException while it is null.
        /// </summary>
        private MSRPPaintCaller._MsPaintCallerCtrl ocx; // The actual ActiveX control's interface

        private AxMsPaintCallerCtrlEventMulticaster eventMulticaster; // Event multicaster associated with this class
        private AxHost.ConnectionPointCookie cookie; // Connection point cookie 

        /// <summary>
        /// Initializes a new instance of the <see cref="AxMsPaintCallerCtrl"/> class.
        /// </summary>
        public AxMsPaintCallerCtrl()
            : base("5cd494e4-e459-4413-bbf0-d8236f2cd706")
        {
        }

        /// <summary>
        /// Represents the PaintUpdated event from the Windows ActiveX control.
        /// </summary>
        public event __MsPaintCallerCtrl_PaintUpdatedEventHandler PaintUpdated;

        /// <summary>
        /// Represents the PaintClosed event from the Windows ActiveX control.
        /// </summary>
        public event EventHandler PaintClosed;

        #region Invoke Methods

        /// <summary>
        /// Invokes the SetInitialPictureFilePath method of the underlying ActiveX control using an out/ref parameter.
        /// </summary>
        /// <param name="strFilePath">A <see cref="System.String"/> value.</param>
        public virtual void SetInitialPictureFilePath(ref string strFilePath)
        {
            // The wrapper can exist before its native control, for example before it is placed on
            // a form, so each call checks first.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetInitialPictureFilePath", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetInitialPictureFilePath(ref strFilePath);
        }
        
        /// <summary>
        /// Invokes the DoEdit method of the underlying ActiveX control.
        /// </summary>
        public virtual void DoEdit()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DoEdit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.DoEdit();
        }
        
        /// <summary>
        /// Invokes the DoSavePicture method of the underlying ActiveX control.
        /// </summary>
        public virtual void DoSavePicture()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DoSavePicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.DoSavePicture();
        }
        #endregion

        #region Handling Events

        /// <summary>
        ///  This method is called after the underlying ActiveX control is created and the link to the native com object has been initialized.
        ///  Inheriting classes can attach event handlers this this method.
        /// </summary>
        /// <seealso cref="DetachSink"/> 
        protected override void CreateSink()
        {
            // Create an instance of the EventMulticaster that will support call to the Add method for various events.
            try
            {
                // The multicaster turns the native control's event calls into this control's
                // PaintUpdated and PaintClosed. If this block fails, the invoke methods still work
                // but no events arrive.
                this.eventMulticaster = new AxMsPaintCallerCtrlEventMulticaster(this);
                // Create a connection point to advise event sink on the ActiveX control and start the flow of events.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MSRPPaintCaller.__MsPaintCallerCtrl));
            }
            catch (Exception)
            {
            }
        }

        // This method is called by the base class when the underlying ActiveX control is being destroyed.  Disconnect from the connection point
        /// <summary>
        /// This method is called when the underlying ActiveX control is being destroyed. Stops the flow of events.
        /// </summary>
        /// <seealso cref="CreateSink"/> 
        protected override void DetachSink()
        {
            try
            {
                // This ends the advise made in CreateSink, so the native control stops calling a
                // multicaster that belongs to a destroyed control.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        #endregion
        
        /// <summary>
        ///  This method is called when the underlying ActiveX control is created. It retrieves the control's interface.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object does not implement _MsPaintCallerCtrl, the cast fails and ocx
                // stays null, so every invoke method throws.
                this.ocx = (MSRPPaintCaller._MsPaintCallerCtrl)GetOcx();
            }
            catch (Exception)
            {
            }
        }
        
        internal void RaiseOnPaintUpdated(object sender, __MsPaintCallerCtrl_PaintUpdatedEvent e)
        {
            // With no handler subscribed, the event is dropped.
            if (PaintUpdated != null)
            {
                PaintUpdated(sender, e);
            }
        }
        
        internal void RaiseOnPaintClosed(object sender, EventArgs e)
        {
            if (PaintClosed != null)
            {
                PaintClosed(sender, e);
            }
        }
        
    }
    
    /// <summary>
    /// Defines the event that is passed to the event handler for events of __MsPaintCallerCtrl_PaintUpdatedEventHandler from
    /// the Windows ActiveX control.
    /// </summary>
    public class __MsPaintCallerCtrl_PaintUpdatedEvent
    {
        /// <summary>
        /// Represents a parameter in the __MsPaintCallerCtrl_PaintUpdatedEventHandler delegate. Contains the event argument.
        /// </summary>
        public stdole.StdPicture newPicture;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="__MsPaintCallerCtrl_PaintUpdatedEvent"/> class.
        /// </summary>
        /// <param name="newPicture">An event parameter.</param>
        public __MsPaintCallerCtrl_PaintUpdatedEvent(stdole.StdPicture newPicture)
        {
            this.newPicture = newPicture;
        }
    }
    
    // The delegates
    /// <summary>
    /// Represents the method that handles the __MsPaintCallerCtrl_PaintUpdatedEventHandler event of the MsPaintCallerCtrl Windows ActiveX control.
    /// </summary>
    public delegate void __MsPaintCallerCtrl_PaintUpdatedEventHandler(object sender, __MsPaintCallerCtrl_PaintUpdatedEvent e);
    
    /// <summary>
    /// Handles the interaction between the underlying ActiveX control and the outside world. 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMsPaintCallerCtrlEventMulticaster : MSRPPaintCaller.__MsPaintCallerCtrl
    {
        
        /// <summary>
        /// This is the wrapper whose events this sink raises; each sink serves one wrapper.
        /// </summary>
        private AxMsPaintCallerCtrl parent;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AxMsPaintCallerCtrlEventMulticaster"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="AxMSRPPaintCaller.AxMsPaintCallerCtrl"/> control that this event multicaster will work with. </param>
        public AxMsPaintCallerCtrlEventMulticaster(AxMsPaintCallerCtrl parent)
        {
            this.parent = parent;
        }
        
        #region "COM Event Handling Functions"
        /// <summary>
        /// Handlers may replace e.newPicture. The new value goes back to the native control through
        /// the ref parameter.
        /// </summary>
        public virtual void PaintUpdated(ref stdole.StdPicture newPicture)
        {
            __MsPaintCallerCtrl_PaintUpdatedEvent e = new __MsPaintCallerCtrl_PaintUpdatedEvent(newPicture);
            // The sender is the wrapper, not this sink, so handlers see the control they
            // subscribed to.
            parent.RaiseOnPaintUpdated(parent, e);
            newPicture = e.newPicture;
        }
        
        public virtual void PaintClosed()
        {
            // PaintClosed carries no data, so an empty EventArgs is passed.
            parent.RaiseOnPaintClosed(parent, new EventArgs());
        }
        
        #endregion
    }
}

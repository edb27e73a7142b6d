// Stand-in for the interop assembly of the native ActiveX control MsPaintCallerCtrl: the two
// interfaces of its type library that AxMsPaintCallerCtrl uses, with only the members it calls.
// On Windows, the interop that tlbimp/aximp generate from the registered control takes its place.
namespace MSRPPaintCaller
{
    /// <summary>
    /// The control's interface, as the wrapper calls it.
    /// </summary>
    public interface _MsPaintCallerCtrl
    {
        void SetInitialPictureFilePath(ref string strFilePath);

        void DoEdit();

        void DoSavePicture();
    }

    /// <summary>
    /// The control's event interface, that the wrapper's sink implements.
    /// </summary>
    public interface __MsPaintCallerCtrl
    {
        void PaintUpdated(ref stdole.StdPicture newPicture);

        void PaintClosed();
    }
}

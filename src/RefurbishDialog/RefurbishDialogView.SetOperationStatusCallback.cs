/*
 * Delegate with SetOperationStatus's exact signature, so that the method can be passed to
 * Control.Invoke.
 */
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    partial class RefurbishDialogView
    {
        private delegate void SetOperationStatusCallback(
            int progressPercentage,
            string message,
            ProgressBarState progressState);

    }
}

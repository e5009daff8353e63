/*
 * Connects the refurbish view and model: the constructor subscribes to all three model events, the
 * view's load handler starts the refurbish, and each model event becomes a call on the view.
 */
namespace Nokia.CareSuite.PlugIns.OmsiRefurbish.RefurbishDialog
{
    using UI.Controls;

    public class RefurbishDialogPresenter
    {
        public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
        {
            View = view;
            Model = model;
            Model.ProgressChanged += HandleModelProgressChanged;
            Model.RefurbishCompleted += HandleModelRefurbishCompleted;
            Model.RefurbishLogWarningAppeared += HandleModelRefurbishLogWarningAppeared;
        }

        private IRefurbishDialogModel Model { get; set; }

        private IRefurbishDialogView View { get; set; }

        public void HandleRefurbishDialogViewLoad()
        {
            Model.StartRefurbish();
        }

        private void HandleModelRefurbishCompleted(object sender, RefurbishCompletedEventArgs e)
        {
            // A null RefurbishError means success; the view receives it unchanged to decide how to
            // close.
            View.CloseRefurbishDialog(e.RefurbishError);
        }

        private void HandleModelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress always shows the Normal bar state, whatever the activity.
            View.SetOperationStatus(e.ProgressPercentage, e.Message, ProgressBarState.Normal);
        }

        private void HandleModelRefurbishLogWarningAppeared(object sender, RefurbishWarningEventArgs e)
        {
            // Only the logger exception's message reaches the view; the completion event still
            // follows separately.
            View.ShowWarningDialog(e.LoggerError.Message);
        }
    }
}

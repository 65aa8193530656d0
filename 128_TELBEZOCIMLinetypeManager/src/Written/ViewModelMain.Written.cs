namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>The preview panel's buttons (written from MainWindow's calls): the preview on or off, and the linetype before or after the selected one.</summary>
    partial class ViewModelMain
    {
        internal void ToggleTemplates()
        {
            _DisablePreviewImage = !_DisablePreviewImage;
            OnPropertyChanged(nameof(PreviewImage));
        }

        internal void PreviousTemplate()
        {
            int index = Linetypes.IndexOf(SelectedLinetype);
            if (index > 0)
            {
                SelectedLinetype = Linetypes[index - 1];
            }
        }

        internal void NextTemplate()
        {
            int index = Linetypes.IndexOf(SelectedLinetype);
            if (index + 1 < Linetypes.Count)
            {
                SelectedLinetype = Linetypes[index + 1];
            }
        }
    }
}

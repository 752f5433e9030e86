//ClipboardActions - an enum value containing possible actions between clipboard actions - Copy / Move.


namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Tells whether a pasted clipboard item is copied or moved.
    /// </summary>
    enum ClipboardActions
    {
        None,
        Copy,
        Move
    }
}

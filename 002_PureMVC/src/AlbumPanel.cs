/// <summary>
/// Layout of the card album: the width of the slot of one card in the album strip. A blue card is
/// centred in a slot 10 narrower, a red card in two slots 20 narrower.
/// </summary>
public static class AlbumPanel
{
    public const float CardBoxWidth = 150f;
}

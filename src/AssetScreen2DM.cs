using System;

/// <summary>
/// Screen asset of the arena event tables. Same fields and wire shape as AssetScreenDM, so it is
/// returned wherever an AssetScreenDM is expected.
/// </summary>
[Serializable]
public class AssetScreen2DM : AssetScreenDM
{
}

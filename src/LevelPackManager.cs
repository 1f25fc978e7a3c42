/// <summary>
/// Frees downloaded level packs. The levels here are built in, so no bundle is ever loaded.
/// </summary>
public class LevelPackManager
{
    public static readonly LevelPackManager Instance = new LevelPackManager();

    public void UnloadBundles()
    {
    }
}

/// <summary>
/// Scene changes through ChangeScene's fade; with a loading scene, DoadingCaver there goes on
/// to the stored target.
/// </summary>
public static class Loading
{
    public static void LoadScene(string scene)
    {
        ChangeScene.StartChange(scene);
    }

    public static void LoadScene(string scene, string loadingScene)
    {
        DoadingCaver.level = scene;
        ChangeScene.StartChange(loadingScene);
    }
}

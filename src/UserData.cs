/// <summary>
/// The player's state, starting as a new player. Nothing saves it.
/// </summary>
public class UserData
{
    public int money = 20;
    public string nowScene = "scene1";
    public int nowlevel = 1;
    public float maxAngle = 70;
    public float recoverCoinDuration = 60;
    public int recoverCoinCount = 1;
    public int clipColor1Unlock = 1;
    public int clipColor2Unlock = 0;
    public int clipColor3Unlock = 0;
    public int clipColor4Unlock = 0;
    public int clipColor5Unlock = 0;
}

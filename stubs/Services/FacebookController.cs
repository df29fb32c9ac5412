// Stand-in for the Facebook (web canvas) SDK controller. The game does not run on Facebook here,
// so there is no instance: Instance stays null.
public class FacebookController
{
    public static FacebookController Instance { get; private set; }

    public bool IsEnabled { get; private set; }
}

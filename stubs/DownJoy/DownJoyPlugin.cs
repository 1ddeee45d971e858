// Stand-in for the DownJoy platform SDK's Unity plugin (sign-in and payment), written for this project from
// the game's calls. There is no platform here: sign-in refuses and payment is never made.
public class DownJoyPlugin
{
	private static DownJoyPlugin instance;

	// Set once Login has been asked for; until then the sign-in is still waiting.
	private bool loginRequested;

	// The payment state CheckFeeStat reports: 2 while an order is pending, 0 once paid, anything else not
	// paid. The stand-in never pays, so it stays -1 unless a test sets it by its own call.
	public int FeeStat = -1;

	private DownJoyPlugin()
	{
	}

	// The one plugin object, whatever server id is asked for (there is no platform to pass it to).
	public static DownJoyPlugin GetInstance(int serverId)
	{
		if (instance == null) instance = new DownJoyPlugin();
		return instance;
	}

	// The sign-in state: "0" while waiting for a sign-in, "-1" once the sign-in has been refused (the
	// platform's answer would be the account's login data).
	public string CheckStat()
	{
		return loginRequested ? "-1" : "0";
	}

	// Opens the platform's sign-in; here it is refused, which CheckStat reports.
	public void Login()
	{
		loginRequested = true;
	}

	public int CheckFeeStat()
	{
		return FeeStat;
	}

	// Hands an order (amount, order key, description) to the platform's payment; here nothing is paid and
	// the refusal "-1" is returned.
	public string Pay(string[] order)
	{
		return "-1";
	}
}

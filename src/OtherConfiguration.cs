/// <summary>
/// "yes" for a VIP player. Nothing in this project buys VIP, so it stays "no" (unpaid).
/// </summary>
public class OtherConfiguration {
	public static string isVIP = "no";
}

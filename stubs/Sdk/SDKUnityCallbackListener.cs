// Stand-in for the vendor SDK's Unity callback listener (own code, not the vendor's). Only its static flags, as the game reads
// and writes them; nothing sets the re-issue (补发) flags, since no SDK re-issues orders here.
public static class SDKUnityCallbackListener
{
	//显示支付结果提示 / 显示钻石奖励：一次不显示后自动恢复
	public static bool isShowText = true;
	public static bool isShowZuanShiK = true;

	//补发订单
	public static bool isBuFa = false;
	public static bool isBuFa3 = false;
	public static bool isBuFa4 = false;
	public static int BuFaId;

	//新礼包批次（2或3显示新礼包）
	public static int cLNum;
}

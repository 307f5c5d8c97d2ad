// Stand-in for the vendor billing SDK (own code, not the vendor's): one pending answer of SdkBilling, on its own object.
// It answers on the first frame after the order (never inside doGamePay) and then removes itself.
using UnityEngine;

[StandIn]
public class SdkBillingAnswer : MonoBehaviour
{
	int payID;
	bool isPaid;
	int orderFrame;

	public void setOrder(int id, bool paid)
	{
		payID = id;
		isPaid = paid;
		orderFrame = EngineLoop.frameCount;
	}

	void Update()
	{
		if (EngineLoop.frameCount <= orderFrame)
		{
			return;
		}
		Destroy(gameObject);
		SdkBilling.answer(payID, isPaid);
	}
}

/// <summary>
/// The store's product ids. Index 5 unlocks the guns ("Unlock-bows") and index 6 the levels
/// ("Unlock-levels").
/// </summary>
public class InAppPurchaseManager {
	public static string[] allSkus = {
		"product_1",
		"product_2",
		"product_3",
		"product_4",
		"product_5",
		"unlock_bows",
		"unlock_levels"
	};
}

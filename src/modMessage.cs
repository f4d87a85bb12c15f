/*
 * Holds message texts shown to the operator.
 */
namespace MT2801
{
	public static class modMessage
	{
		public const string gstrMsg担当者未登録 = "担当者が登録されていません";
	}
}

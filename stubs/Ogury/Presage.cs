// Plain stand-in for Ogury's Presage ad SDK: offline there is never an ad, so every request is
// answered with OnAdNotFound.
namespace WPresage
{
	public interface IADHandler
	{
		void OnAdNotFound ();

		void OnAdFound ();

		void OnAdClosed ();
	}

	public static class Presage
	{
		public static void AdToServe (IADHandler handler)
		{
			handler.OnAdNotFound ();
		}
	}
}

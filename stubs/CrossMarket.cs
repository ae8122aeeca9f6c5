// Stand-in for the cross-promotion ad service, which is not rebuilt here: no ad is ever shown, so
// Hide has nothing to take away.
public static class CrossMarket
{
        public static void Hide()
        {
        }
}

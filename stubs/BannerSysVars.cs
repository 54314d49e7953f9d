// Stand-in for the ad banner system, not rebuilt: no banner is ever loaded, so the menus take clicks.
public static class BannerSysVars
{
	public static bool loadedBanner;
}

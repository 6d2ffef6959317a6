// The start: does the engine's part for each script and prints what the scripts change. It buys nothing.
using Evrerel.BillingSystem;
using Evrerel.Interface;
using Evrerel.Sky;
using UnityEngine;

// Builds an inactive character with three clips and a PlayAllAnimationStates script, then
// activates it and broadcasts Start before returning it.
var animation = Scene.AnimatedCharacter("idle", "walk", "wave");
// Animation enumerates as a non-generic IEnumerable, so foreach casts each item to AnimationState.
foreach (AnimationState state in animation)
	Console.WriteLine($"PlayAllAnimationStates: {state.name} layer {state.layer} {state.wrapMode} playing {animation.IsPlaying(state.name)}");

var row = Scene.TableRow(0.4f);
row.SetTexts("Distance from the Sun", "1.52 astronomical units, about 228 million km");
row.SetExpectedWidth(200);
Console.WriteLine($"TableRow: width 200, height {row.Height}");
row.Colorize(new Color(0.2f, 0.2f, 0.3f, 1));
Console.WriteLine($"TableRow: colorized, height {row.Height}");

// Scene leaves the clipping panel as a separate inactive root, so an active state printed here
// comes from WikiView itself.
var wiki = Scene.WikiView(out ClippingPanel wikiClipping);
Console.WriteLine($"WikiView: shown, clipping panel active {wikiClipping.gameObject.activeSelf}");
wiki.SetActive(false);
Console.WriteLine($"WikiView: hidden, clipping panel active {wikiClipping.gameObject.activeSelf}");

// The view is vertical and 300 units high over 1000 units of content, so scrolling can reach 300 -
// 1000 = -700.
var menu = Scene.PanelMenuFade(1, 300, 1000);
Scene.Frames(menu, 5, 0.05f);
Console.WriteLine($"PanelMenuFade: at the top, fades {menu.clippingPanel.topFade}/{menu.clippingPanel.bottomFade}, arrows top {menu.btnTop.gameObject.activeSelf} bottom {menu.btnBottom.gameObject.activeSelf}");
Scene.Tap(menu.btnBottom);
// At the default scrollSpeed of 2000, each 0.05 s frame moves the displacement by at most 100
// units, so 20 frames cover the full 700.
Scene.Frames(menu, 20, 0.05f);
Console.WriteLine($"PanelMenuFade: bottom arrow tapped, displacement {menu.scrollView.Displacement}, fades {menu.clippingPanel.topFade}/{menu.clippingPanel.bottomFade}, arrows top {menu.btnTop.gameObject.activeSelf} bottom {menu.btnBottom.gameObject.activeSelf}");

// Screen.safeArea has its origin at the bottom left, so this leaves a 96-pixel strip at the bottom
// and none at the top: 1920 - 96 - 1824 = 0.
Screen.safeArea = new Rect(0, 96, Screen.width, Screen.height - 96);
var share = Scene.ShareView(120);
share.OnShareClick = () => Console.WriteLine("ShareView: share clicked");
share.OnCancelClick = () => Console.WriteLine("ShareView: cancel clicked");
Console.WriteLine($"ShareView: caption \"{share.shareCaption.Text}\" {share.shareCaption.DesignSize.y} high, visible size {share.VisibleSize}");
// btn360 is a CheckBox, so the tap flips it on before raising its click event.
Scene.Tap(share.btn360);
// One Update frame runs before the buttons' visibility is read.
Scene.Frames(share, 1, 0.05f);
Console.WriteLine($"ShareView: 360 on, Share shown {share.btnShare.gameObject.activeSelf}, FB Share shown {share.btnFBShare.gameObject.activeSelf}");
Scene.Tap(share.btnFBShare);
Scene.Tap(share.btnCancel);

var site = LaunchSitesProvider.Instance.GetLaunchSiteById(2);
// The ?. and ?? print none if id 99 gives no site.
Console.WriteLine($"Launch site 2: {site.name} ({site.lat}, {site.lon}); site 99: {LaunchSitesProvider.Instance.GetLaunchSiteById(99)?.name ?? "none"}");
var mission = new MissionSolarObject { LaunchSiteID = 1, ra = 1.2f, dec = 0.5f };
Console.WriteLine($"Mission launched from {LaunchSitesProvider.Instance.GetLaunchSite(mission).name}");
// Navigator takes radians, so the site's degrees are converted here and the results are converted
// back below.
var observer = new Navigator(site.lat * Math.PI / 180, site.lon * Math.PI / 180);
double jd = TimeUtils.GetNowJD();
Console.WriteLine($"Seen from {site.name} now: azimuth {mission.GetAzimuth(jd, observer) * 180 / Math.PI:0.0}°, altitude {mission.GetAltitude(jd, observer) * 180 / Math.PI:0.0}°, over longitude {mission.GetLongitude(jd, observer) * 180 / Math.PI:0.0}°");
var weather = new SatellitesCategory("Weather", "Weather");
weather.satellites.Add(new SatelliteSolarObject());
Console.WriteLine($"Satellite category: {weather.Title}, {weather.satellites.Count} satellite(s)");

// Billing as defined here reports a price only for ids found in these lists, so the lists are
// filled before the store launches.
Billing.Instance.subscriptionPrices["slw2.1monthsub"] = 1.99;
Billing.Instance.subscriptionPrices["slw2.12monthsub"] = 9.99;
Billing.Instance.itemPrices["slw2.unlimited"] = 19.99;
Billing.Instance.itemPrices["slw2.unlockbase"] = 2.99;
var store = StoreManager.Instance;
// The handlers are attached before Launch and Restore so that any events raised during those calls
// are printed.
store.OnProductGotPrice += product => Console.WriteLine($"Store: {store.GetTitle(product)} costs {store.PriceForProduct(product)}");
store.OnStoreError += (title, text) => Console.WriteLine($"Store error: {title}: {text}");
store.Launch();
// Billing here owns nothing unless AnswerPurchase is called, so a restore reports no items.
store.Restore();
Console.WriteLine($"Store: subscription active {store.SubscriptionIsActive}, base unlocked {store.UnlockedBase}; {store.YouHaveString}");
Console.WriteLine($"Store: the first version is installed: {StoreManager.HasFirstSolarInstalled}");
StoreManager.OpenPaidVersion("example");

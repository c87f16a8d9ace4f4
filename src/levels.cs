/*
 * Runs a two-page level-select screen built from legacy GUITexture buttons. Start sizes every
 * texture from the screen dimensions, and Main sets page 1 and reads the unlocked-level count from
 * the PlayerPrefs key "level". Each frame, Update shows the current page's background and sets
 * each button's alpha from that count. It also reads the first touch to handle the back button,
 * the level buttons and the L/R page arrows. A hit on back or on a level sets act, which stops
 * input; later frames fade in the bp overlay and then load "menu" or the scene named after the
 * chosen level number.
 */
using UnityEngine;

[System.Serializable]
public class levels : MonoBehaviour {
public GUITexture sewer;
public GUITexture egypt;
public GUITexture back;
/// <summary>
/// Set to 1 by a back-button hit; once the fade ends, Update loads "menu" when it is set.
/// </summary>
private int back_y;
public GUITexture L;
public GUITexture R;
public GUITexture n1;
public GUITexture n2;
public GUITexture n3;
public GUITexture n4;
public GUITexture n5;
public GUITexture n6;
public GUITexture n7;
public GUITexture n8;
public GUITexture n9;
public GUITexture n10;
public GUITexture n11;
public GUITexture n12;
public GUITexture n13;
public GUITexture n14;
public GUITexture n15;
public GUITexture n16;
public GUITexture n17;
public GUITexture n18;
/// <summary>
/// Shared pixel offset that Start gives all 18 level buttons.
/// </summary>
private float nX;
private float nY;
/// <summary>
/// Latch for the page arrows: 1 while a touch that already turned the page is held, and reset to 0
/// on a frame with no touches, so holding an arrow turns only one page.
/// </summary>
private int tch;
/// <summary>
/// Scene name passed to Application.LoadLevel, held as the level number in text, "1" to "36".
/// </summary>
private string level;
/// <summary>
/// Set to 1 by a level-button hit; once the fade ends, Update loads the scene named in level.
/// </summary>
private int level_y;
/// <summary>
/// Current page, 1 or 2; the wrap at the end of Update keeps it in that range.
/// </summary>
private int stage;
/// <summary>
/// Unlocked-level count read from PlayerPrefs. Button nk on page 1 is shown and tappable when
/// complite &gt; k-1, and on page 2 when complite &gt; k+17.
/// </summary>
private int complite;
public GUIText guitext;
public GUITexture bp;
/// <summary>
/// 0 while the screen accepts touches; any other value stops input handling and drives the
/// fade-and-load branch of Update.
/// </summary>
public float act;
public void Start() {
// Screen.width/15 is integer division before the float assignment: at 1280x720, nX is 85 and nY is
// -(720/2.6f), about -276.9.
nX = Screen.width/15;
nY = -(Screen.height/2.6f);
// The background pages and the bp overlay are stretched to cover the whole screen.
bp.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
sewer.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
egypt.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
back.guiTexture.pixelInset = new Rect(10, 0, Screen.height/4.5f, Screen.height/9);
// Screen.height/8 is an integer: at 720 pixels high, L gets Rect(10, -95, 90, 90) and R gets
// Rect(-100, -95, 90, 90), mirrored on the two sides.
L.guiTexture.pixelInset = new Rect(10, -Screen.height/8-5, Screen.height/8, Screen.height/8);
R.guiTexture.pixelInset = new Rect(-Screen.height/8-10, -Screen.height/8-5, Screen.height/8, Screen.height/8);
// All 18 buttons get the same inset (at 1280x720, 160 by about 130.9 pixels). pixelInset is a
// pixel offset from each GUITexture's transform position, so each button's own placement comes
// from its transform.
n1.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n2.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n3.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n4.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n5.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n6.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n7.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n8.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n9.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n10.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n11.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n12.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n13.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n14.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n15.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n16.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n17.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
n18.guiTexture.pixelInset = new Rect(nX, nY, Screen.width/8, Screen.height/5.5f);
}
/// <summary>
/// Color is a struct, so the property's value is copied, changed and assigned back; setting
/// texture.color.a directly would not compile.
/// </summary>
private static void SetAlpha(GUITexture texture, float alpha) {
Color color = texture.color;
color.a = alpha;
texture.color = color;
}
/// <summary>
/// Used as the pressed highlight: only the blue channel drops, to 0.03, so red and green stay as
/// they were.
/// </summary>
private static void SetBlue(GUITexture texture, float blue) {
Color color = texture.color;
color.b = blue;
texture.color = color;
}
public void Update() {
// Page 1 shows the sewer background and reveals buttons in order. For example, with complite 5, n1
// to n5 are at alpha 0.45 and n6 to n18 are hidden.
if (stage == 1) {
SetAlpha(sewer, 1);
if (complite>0) SetAlpha(n1, 0.45f); else SetAlpha(n1, 0);
if (complite>1) SetAlpha(n2, 0.45f); else SetAlpha(n2, 0);
if (complite>2) SetAlpha(n3, 0.45f); else SetAlpha(n3, 0);
if (complite>3) SetAlpha(n4, 0.45f); else SetAlpha(n4, 0);
if (complite>4) SetAlpha(n5, 0.45f); else SetAlpha(n5, 0);
if (complite>5) SetAlpha(n6, 0.45f); else SetAlpha(n6, 0);
if (complite>6) SetAlpha(n7, 0.45f); else SetAlpha(n7, 0);
if (complite>7) SetAlpha(n8, 0.45f); else SetAlpha(n8, 0);
if (complite>8) SetAlpha(n9, 0.45f); else SetAlpha(n9, 0);
if (complite>9) SetAlpha(n10, 0.45f); else SetAlpha(n10, 0);
if (complite>10) SetAlpha(n11, 0.45f); else SetAlpha(n11, 0);
if (complite>11) SetAlpha(n12, 0.45f); else SetAlpha(n12, 0);
if (complite>12) SetAlpha(n13, 0.45f); else SetAlpha(n13, 0);
if (complite>13) SetAlpha(n14, 0.45f); else SetAlpha(n14, 0);
if (complite>14) SetAlpha(n15, 0.45f); else SetAlpha(n15, 0);
if (complite>15) SetAlpha(n16, 0.45f); else SetAlpha(n16, 0);
if (complite>16) SetAlpha(n17, 0.45f); else SetAlpha(n17, 0);
if (complite>17) SetAlpha(n18, 0.45f); else SetAlpha(n18, 0);
}
else SetAlpha(sewer, 0);
// Page 2 uses thresholds 18 to 35. n1 to n7 appear at full alpha 1 and n8 to n18 at 0.45. With
// complite 20, only n1 and n2 are visible.
if (stage == 2) {
SetAlpha(egypt, 1);
if (complite>18) SetAlpha(n1, 1); else SetAlpha(n1, 0);
if (complite>19) SetAlpha(n2, 1); else SetAlpha(n2, 0);
if (complite>20) SetAlpha(n3, 1); else SetAlpha(n3, 0);
if (complite>21) SetAlpha(n4, 1); else SetAlpha(n4, 0);
if (complite>22) SetAlpha(n5, 1); else SetAlpha(n5, 0);
if (complite>23) SetAlpha(n6, 1); else SetAlpha(n6, 0);
if (complite>24) SetAlpha(n7, 1); else SetAlpha(n7, 0);
if (complite>25) SetAlpha(n8, 0.45f); else SetAlpha(n8, 0);
if (complite>26) SetAlpha(n9, 0.45f); else SetAlpha(n9, 0);
if (complite>27) SetAlpha(n10, 0.45f); else SetAlpha(n10, 0);
if (complite>28) SetAlpha(n11, 0.45f); else SetAlpha(n11, 0);
if (complite>29) SetAlpha(n12, 0.45f); else SetAlpha(n12, 0);
if (complite>30) SetAlpha(n13, 0.45f); else SetAlpha(n13, 0);
if (complite>31) SetAlpha(n14, 0.45f); else SetAlpha(n14, 0);
if (complite>32) SetAlpha(n15, 0.45f); else SetAlpha(n15, 0);
if (complite>33) SetAlpha(n16, 0.45f); else SetAlpha(n16, 0);
if (complite>34) SetAlpha(n17, 0.45f); else SetAlpha(n17, 0);
if (complite>35) SetAlpha(n18, 0.45f); else SetAlpha(n18, 0);
}
else SetAlpha(egypt, 0);
// Touches are read only while act is 0, and only touch 0 is hit-tested.
if (act == 0) {if (Input.touchCount > 0) {
// A back hit sets act, so the input checks below it still run in this frame, but no later frame
// reads touches.
if (back.HitTest(Input.GetTouch(0).position) ) {
SetBlue(back, 0.03f);
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
back_y = 1;
act = 1;
}


// Each button's test uses the same threshold as its visibility above, so a hidden button cannot be
// chosen. The tests run independently, so if several hit in one frame, the last one that hit
// decides level.
if (stage == 1) {
if (n1.HitTest(Input.GetTouch(0).position) && complite > 0 ) {
SetBlue(n1, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "1";
}
if (n2.HitTest(Input.GetTouch(0).position) && complite > 1 ) {
SetBlue(n2, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "2";
}
if (n3.HitTest(Input.GetTouch(0).position) && complite > 2 ) {
SetBlue(n3, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "3";
}
if (n4.HitTest(Input.GetTouch(0).position) && complite > 3 ) {
SetBlue(n4, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "4";
}
if (n5.HitTest(Input.GetTouch(0).position) && complite > 4 ) {
SetBlue(n5, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "5";
}
if (n6.HitTest(Input.GetTouch(0).position) && complite > 5 ) {
SetBlue(n6, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "6";
}
if (n7.HitTest(Input.GetTouch(0).position) && complite > 6 ) {
SetBlue(n7, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "7";
}
if (n8.HitTest(Input.GetTouch(0).position) && complite > 7 ) {
SetBlue(n8, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "8";
}
if (n9.HitTest(Input.GetTouch(0).position) && complite > 8 ) {
SetBlue(n9, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "9";
}
if (n10.HitTest(Input.GetTouch(0).position) && complite > 9 ) {
SetBlue(n10, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "10";
}
if (n11.HitTest(Input.GetTouch(0).position) && complite > 10 ) {
SetBlue(n11, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "11";
}
if (n12.HitTest(Input.GetTouch(0).position) && complite > 11 ) {
SetBlue(n12, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "12";
}
if (n13.HitTest(Input.GetTouch(0).position) && complite > 12 ) {
SetBlue(n13, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "13";
}
if (n14.HitTest(Input.GetTouch(0).position) && complite > 13 ) {
SetBlue(n14, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "14";
}
if (n15.HitTest(Input.GetTouch(0).position) && complite > 14 ) {
SetBlue(n15, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "15";
}
if (n16.HitTest(Input.GetTouch(0).position) && complite > 15 ) {
SetBlue(n16, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "16";
}
if (n17.HitTest(Input.GetTouch(0).position) && complite > 16 ) {
SetBlue(n17, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "17";
}
if (n18.HitTest(Input.GetTouch(0).position) && complite > 17 ) {
SetBlue(n18, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "18";
}
}

// On page 2, button nk maps to scene number k+18; for example, n3 loads "21".
if (stage == 2) {
if (n1.HitTest(Input.GetTouch(0).position) && complite > 18 ) {
SetBlue(n1, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "19";
}
if (n2.HitTest(Input.GetTouch(0).position) && complite > 19 ) {
SetBlue(n2, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "20";
}
if (n3.HitTest(Input.GetTouch(0).position) && complite > 20 ) {
SetBlue(n3, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "21";
}
if (n4.HitTest(Input.GetTouch(0).position) && complite > 21 ) {
SetBlue(n4, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "22";
}
if (n5.HitTest(Input.GetTouch(0).position) && complite > 22 ) {
SetBlue(n5, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "23";
}
if (n6.HitTest(Input.GetTouch(0).position) && complite > 23 ) {
SetBlue(n6, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "24";
}
if (n7.HitTest(Input.GetTouch(0).position) && complite > 24 ) {
SetBlue(n7, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "25";
}
if (n8.HitTest(Input.GetTouch(0).position) && complite > 25 ) {
SetBlue(n8, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "26";
}
if (n9.HitTest(Input.GetTouch(0).position) && complite > 26 ) {
SetBlue(n9, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "27";
}
if (n10.HitTest(Input.GetTouch(0).position) && complite > 27 ) {
SetBlue(n10, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "28";
}
if (n11.HitTest(Input.GetTouch(0).position) && complite > 28 ) {
SetBlue(n11, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "29";
}
if (n12.HitTest(Input.GetTouch(0).position) && complite > 29 ) {
SetBlue(n12, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "30";
}
if (n13.HitTest(Input.GetTouch(0).position) && complite > 30 ) {
SetBlue(n13, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "31";
}
if (n14.HitTest(Input.GetTouch(0).position) && complite > 31 ) {
SetBlue(n14, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "32";
}
if (n15.HitTest(Input.GetTouch(0).position) && complite > 32 ) {
SetBlue(n15, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "33";
}
if (n16.HitTest(Input.GetTouch(0).position) && complite > 33 ) {
SetBlue(n16, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "34";
}
if (n17.HitTest(Input.GetTouch(0).position) && complite > 34 ) {
SetBlue(n17, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "35";
}
if (n18.HitTest(Input.GetTouch(0).position) && complite > 35 ) {
SetBlue(n18, 0.03f);
level_y = 1;
act = 1;
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
level = "36";
}
}
// stage can reach 3 or 0 here; the wrap at the end of Update turns it into 1 or 2.
if (R.HitTest(Input.GetTouch(0).position) && tch < 1) {
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
stage += 1;
tch =1;
}
if (L.HitTest(Input.GetTouch(0).position) && tch < 1) {
if (PlayerPrefs.GetInt("sounds")==0) audio.Play();
stage -= 1;
tch =1;
}
}
else tch = 0;}
else {
// The overlay alpha rises by deltaTime/3 per frame, so starting from 0 it reaches 0.48 after about
// 1.44 seconds. The text offset is set to (0, 0) on every frame of the fade.
if (bp.color.a < 0.48f) {
SetAlpha(bp, bp.color.a + Time.deltaTime/3);
guitext.pixelOffset = new Vector2(0, 0);
}
else {
// Both flags are checked; back_y is tested first, then level_y.
if (back_y == 1) Application.LoadLevel("menu");
if (level_y == 1) Application.LoadLevel(level);
}}
// Paging wraps around: R on page 2 gives 3, which becomes 1, and L on page 1 gives 0, which
// becomes 2.
if (stage > 2) stage = 1;
if (stage < 1) stage = 2;
}
/// <summary>
/// Sets the starting page and reads the unlock count that Update uses for visibility and tap
/// checks. Before this runs, stage is 0 and complite is 0; after the first Update, the wrap above
/// turns stage 0 into 2.
/// </summary>
public void Main() {
stage = 1;
complite = PlayerPrefs.GetInt("level");
}
}

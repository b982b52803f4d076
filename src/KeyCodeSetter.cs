/*
 * Maps Unity KeyCode values to display labels and back through two pairs of parallel arrays: one
 * for keyboard keys, one for joystick 1 and 2 buttons. The K methods use b_keyc and b_keys, and
 * the P methods use b_padc and b_pads. In each pair the KeyCode and its label share an index, so
 * the index can stand for the binding. The NumTo methods read the array directly. The other
 * methods search linearly and take the first match.
 */
using UnityEngine;

public class KeyCodeSetter : MonoBehaviour {

	/// <summary>
	/// Keyboard codes, ordered mostly by enum name; each position is the number that KNumToKey and
	/// KKeyToNum use.
	/// </summary>
	public static KeyCode[] b_keyc = new KeyCode[]{
		KeyCode.A,
		KeyCode.Alpha0,
		KeyCode.Alpha1,
		KeyCode.Alpha2,
		KeyCode.Alpha3,
		KeyCode.Alpha4,
		KeyCode.Alpha5,
		KeyCode.Alpha6,
		KeyCode.Alpha7,
		KeyCode.Alpha8,
		KeyCode.Alpha9,
		KeyCode.AltGr,
		KeyCode.Ampersand,
		KeyCode.Asterisk,
		KeyCode.At,
		KeyCode.B,
		KeyCode.BackQuote,
		KeyCode.Backslash,
		KeyCode.Backspace,
		KeyCode.Break,
		KeyCode.C,
		KeyCode.CapsLock,
		KeyCode.Caret,
		KeyCode.Clear,
		KeyCode.Colon,
		KeyCode.Comma,
		KeyCode.D,
		KeyCode.Delete,
		KeyCode.Dollar,
		KeyCode.DoubleQuote,
		KeyCode.DownArrow,
		KeyCode.E,
		KeyCode.Equals,
		KeyCode.Escape,
		KeyCode.Exclaim,
		KeyCode.F,
		KeyCode.G,
		KeyCode.Greater,
		KeyCode.H,
		KeyCode.Hash,
		KeyCode.I,
		KeyCode.J,
		KeyCode.K,
		KeyCode.Keypad0,
		KeyCode.Keypad1,
		KeyCode.Keypad2,
		KeyCode.Keypad3,
		KeyCode.Keypad4,
		KeyCode.Keypad5,
		KeyCode.Keypad6,
		KeyCode.Keypad7,
		KeyCode.Keypad8,
		KeyCode.Keypad9,
		KeyCode.KeypadDivide,
		KeyCode.KeypadEnter,
		KeyCode.KeypadEquals,
		KeyCode.KeypadMinus,
		KeyCode.KeypadMultiply,
		KeyCode.KeypadPeriod,
		KeyCode.KeypadPlus,
		KeyCode.L,
		KeyCode.LeftAlt,
		KeyCode.LeftArrow,
		KeyCode.LeftBracket,
		KeyCode.LeftCommand,
		KeyCode.LeftControl,
		KeyCode.LeftParen,
		KeyCode.LeftShift,
		KeyCode.Less,
		KeyCode.M,
		KeyCode.Minus,
		KeyCode.N,
		KeyCode.O,
		KeyCode.P,
		KeyCode.Period,
		KeyCode.Plus,
		KeyCode.Q,
		KeyCode.Question,
		KeyCode.Quote,
		KeyCode.R,
		KeyCode.Return,
		KeyCode.RightAlt,
		KeyCode.RightArrow,
		KeyCode.RightBracket,
		KeyCode.RightCommand,
		KeyCode.RightControl,
		KeyCode.RightParen,
		KeyCode.RightShift,
		KeyCode.S,
		KeyCode.Semicolon,
		KeyCode.Slash,
		KeyCode.Space,
		KeyCode.T,
		KeyCode.Tab,
		KeyCode.U,
		KeyCode.Underscore,
		KeyCode.UpArrow,
		KeyCode.V,
		KeyCode.W,
		KeyCode.X,
		KeyCode.Y,
		KeyCode.Z
	};
	/// <summary>
	/// Labels aligned index for index with b_keyc, so both arrays must keep the same length and
	/// order. Inserting into only one shifts every label after that point onto the wrong key.
	/// </summary>
	public static string[] b_keys = new string[]{
		"A",
		"0",
		"1",
		"2",
		"3",
		"4",
		"5",
		"6",
		"7",
		"8",
		"9",
		"AltGr",
		"&",
		"*",
		"@",
		"B",
		"`",
		"\\",
		"BackSpace",
		"Break",
		"C",
		"CapsLock",
		"^",
		"Clear",
		":",
		",",
		"D",
		"Delete",
		"$",
		"\"",
		"↓",
		"E",
		"=",
		"Esc",
		"!",
		"F",
		"G",
		">",
		"H",
		"#",
		"I",
		"J",
		"K",
		"テンキー0",
		"テンキー1",
		"テンキー2",
		"テンキー3",
		"テンキー4",
		"テンキー5",
		"テンキー6",
		"テンキー7",
		"テンキー8",
		"テンキー9",
		"テンキー/",
		"テンキーEnter",
		"テンキー=",
		"テンキー-",
		"テンキー*",
		"テンキー.",
		"テンキー+",
		"L",
		"左Alt",
		"←",
		"[",
		"左Command",
		"左Ctrl",
		"(",
		"左Shift",
		"<",
		"M",
		"-",
		"N",
		"O",
		"P",
		".",
		"+",
		"Q",
		"?",
		"'",
		"R",
		"Enter",
		"右Alt",
		"→",
		"]",
		"右Command",
		"右Ctrl",
		")",
		"右Shift",
		"S",
		";",
		"/",
		"スペース",
		"T",
		"Tab",
		"U",
		"_",
		"↑",
		"V",
		"W",
		"X",
		"Y",
		"Z"
	};
	/// <summary>
	/// Joystick 1 buttons 0 to 19 come first, then joystick 2; button n of joystick 2 sits at index
	/// 20 + n, e.g. Joystick2Button3 is at 23.
	/// </summary>
	public static KeyCode[] b_padc = new KeyCode[]{
		KeyCode.Joystick1Button0,
		KeyCode.Joystick1Button1,
		KeyCode.Joystick1Button2,
		KeyCode.Joystick1Button3,
		KeyCode.Joystick1Button4,
		KeyCode.Joystick1Button5,
		KeyCode.Joystick1Button6,
		KeyCode.Joystick1Button7,
		KeyCode.Joystick1Button8,
		KeyCode.Joystick1Button9,
		KeyCode.Joystick1Button10,
		KeyCode.Joystick1Button11,
		KeyCode.Joystick1Button12,
		KeyCode.Joystick1Button13,
		KeyCode.Joystick1Button14,
		KeyCode.Joystick1Button15,
		KeyCode.Joystick1Button16,
		KeyCode.Joystick1Button17,
		KeyCode.Joystick1Button18,
		KeyCode.Joystick1Button19,
		KeyCode.Joystick2Button0,
		KeyCode.Joystick2Button1,
		KeyCode.Joystick2Button2,
		KeyCode.Joystick2Button3,
		KeyCode.Joystick2Button4,
		KeyCode.Joystick2Button5,
		KeyCode.Joystick2Button6,
		KeyCode.Joystick2Button7,
		KeyCode.Joystick2Button8,
		KeyCode.Joystick2Button9,
		KeyCode.Joystick2Button10,
		KeyCode.Joystick2Button11,
		KeyCode.Joystick2Button12,
		KeyCode.Joystick2Button13,
		KeyCode.Joystick2Button14,
		KeyCode.Joystick2Button15,
		KeyCode.Joystick2Button16,
		KeyCode.Joystick2Button17,
		KeyCode.Joystick2Button18,
		KeyCode.Joystick2Button19
	};
	/// <summary>
	/// Labels aligned by index with b_padc; the A entries cover joystick 1 and the B entries
	/// joystick 2, each keeping the button number.
	/// </summary>
	public static string[] b_pads = new string[]{
		"Aパッド-00ボタン",
		"Aパッド-01ボタン",
		"Aパッド-02ボタン",
		"Aパッド-03ボタン",
		"Aパッド-04ボタン",
		"Aパッド-05ボタン",
		"Aパッド-06ボタン",
		"Aパッド-07ボタン",
		"Aパッド-08ボタン",
		"Aパッド-09ボタン",
		"Aパッド-10ボタン",
		"Aパッド-11ボタン",
		"Aパッド-12ボタン",
		"Aパッド-13ボタン",
		"Aパッド-14ボタン",
		"Aパッド-15ボタン",
		"Aパッド-16ボタン",
		"Aパッド-17ボタン",
		"Aパッド-18ボタン",
		"Aパッド-19ボタン",
		"Bパッド-00ボタン",
		"Bパッド-01ボタン",
		"Bパッド-02ボタン",
		"Bパッド-03ボタン",
		"Bパッド-04ボタン",
		"Bパッド-05ボタン",
		"Bパッド-06ボタン",
		"Bパッド-07ボタン",
		"Bパッド-08ボタン",
		"Bパッド-09ボタン",
		"Bパッド-10ボタン",
		"Bパッド-11ボタン",
		"Bパッド-12ボタン",
		"Bパッド-13ボタン",
		"Bパッド-14ボタン",
		"Bパッド-15ボタン",
		"Bパッド-16ボタン",
		"Bパッド-17ボタン",
		"Bパッド-18ボタン",
		"Bパッド-19ボタン"
	};

	/// <summary>
	/// No bounds check: a num below 0 or at least b_keyc.Length throws IndexOutOfRangeException.
	/// </summary>
	public KeyCode KNumToKey (int num) {
		return b_keyc [num];
	}
	public string KNumToStr (int num) {
		return b_keys [num];
	}
	/// <summary>
	/// Returns -1 when key is not in b_keyc, e.g. KeyCode.None or a joystick button, so callers
	/// must test for it before indexing.
	/// </summary>
	public int KKeyToNum (KeyCode key) {
		int i;
		int r = -1;
		for (i = 0; i < b_keyc.Length; i++) {
			if (b_keyc [i] == key) {
				r = i;
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Unknown keys give an empty string rather than null.
	/// </summary>
	public string KKeyToStr (KeyCode key) {
		int i;
		string r = "";
		for (i = 0; i < b_keyc.Length; i++) {
			if (b_keyc [i] == key) {
				r = b_keys [i];
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Matching uses exact, case-sensitive string equality, so a label must be passed exactly as it
	/// appears in b_keys; otherwise the result is -1.
	/// </summary>
	public int KStrToNum (string str) {
		int i;
		int r = -1;
		for (i = 0; i < b_keys.Length; i++) {
			if (b_keys [i] == str) {
				r = i;
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Falls back to KeyCode.None when no label matches, which lets a bad stored label read as no
	/// binding.
	/// </summary>
	public KeyCode KStrToKey (string str) {
		int i;
		KeyCode r = KeyCode.None;
		for (i = 0; i < b_keys.Length; i++) {
			if (b_keys [i] == str) {
				r = b_keyc [i];
				break;
			}
		}
		return r;
	}

	/// <summary>
	/// Indexes b_padc directly, so it carries the same range rule as KNumToKey, with 0 to
	/// b_padc.Length - 1 valid.
	/// </summary>
	public KeyCode PNumToKey (int num) {
		return b_padc [num];
	}
	public string PNumToStr (int num) {
		return b_pads [num];
	}
	/// <summary>
	/// Gives -1 for keyboard keys and for buttons past 19 or on other joysticks, because only the
	/// listed codes are searched.
	/// </summary>
	public int PKeyToNum (KeyCode key) {
		int i;
		int r = -1;
		for (i = 0; i < b_padc.Length; i++) {
			if (b_padc [i] == key) {
				r = i;
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Returns an empty string when the code is not in b_padc.
	/// </summary>
	public string PKeyToStr (KeyCode key) {
		int i;
		string r = "";
		for (i = 0; i < b_padc.Length; i++) {
			if (b_padc [i] == key) {
				r = b_pads [i];
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Like KStrToNum, but searches the pad labels; no match gives -1.
	/// </summary>
	public int PStrToNum (string str) {
		int i;
		int r = -1;
		for (i = 0; i < b_pads.Length; i++) {
			if (b_pads [i] == str) {
				r = i;
				break;
			}
		}
		return r;
	}
	/// <summary>
	/// Like KStrToKey, but the label is looked up in b_pads and the code taken from b_padc at the
	/// same index; no match gives KeyCode.None.
	/// </summary>
	public KeyCode PStrToKey (string str) {
		int i;
		KeyCode r = KeyCode.None;
		for (i = 0; i < b_pads.Length; i++) {
			if (b_pads [i] == str) {
				r = b_padc [i];
				break;
			}
		}
		return r;
	}

}

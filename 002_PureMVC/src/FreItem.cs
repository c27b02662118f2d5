/*
 * Fills one friend-list row and wires its icon and add button to server messages for that row's
 * id.
 */
using UnityEngine;
using UnitySocket;

public class FreItem : MonoBehaviour
{
		public UISprite Sprite_Icon;//图标
		public UILabel Label_Name;//名称
		public UILabel Label_Points;
		public UIButton Btn_Add;
		public UILabel Label_AddTip;
		public UILabel Label_Lv;

		public void UpdateItem (ReFriendData data)
		{
				// Copied to locals so that the handlers keep this row's values.
				long tempId = data.Id;
				
				UIEventListener.Get (Sprite_Icon.gameObject).onClick = delegate(GameObject obj) {
			
						GlobalFunctions.SendMsg ("7019", tempId);
				};

				Sprite_Icon.spriteName = data.icon;
				Label_Name.text = data.name;
				Label_Points.text = data.points.ToString ();
				Label_Lv.text = "Lv." + data.lv.ToString ();
				Btn_Add.gameObject.SetActive (true);
				Label_AddTip.gameObject.SetActive (false);
				string tempName = data.name;
				// Set replaces any earlier handler, so a reused row sends only its current data.
				// The payload is a short 1, the long id, then the name.
				EventDelegate.Set (Btn_Add.onClick, delegate {
						ByteArray ba = new ByteArray ();
						EnCodeMsg.EncodeShort (ba, (short)1);
						EnCodeMsg.EncodeLong (ba, tempId);
						EnCodeMsg.EncodeString (ba, tempName);
						GlobalFunctions.SendByteArrayMsg ("7007", ba);
				});

		}

		public void UpdateTip ()
		{
				Btn_Add.gameObject.SetActive (false);
				Label_AddTip.gameObject.SetActive (true);
		}

}

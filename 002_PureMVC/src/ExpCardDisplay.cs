/*
 * A card view that reports vertical swipes and shows stars above 5 as an extra count.
 */
using UnityEngine;

public class ExpCardDisplay : CardDisplay
{
		public delegate void OnDragEnd (GameObject go, bool isUp);
		public OnDragEnd onDragEnd;
		private bool lockDrag = false;

		void OnDrag (Vector2 delta)
		{
				// Fires once per press for a nearly vertical drag, under 3 units sideways and over
				// 10 units in one event. lockDrag blocks repeats until OnPress clears it.
				if (Mathf.Abs (delta.x) < 3 && !lockDrag) {
						bool isUp = true;
						if (delta.y > 10.0f) {
								lockDrag = true;
								if (onDragEnd != null) {
										onDragEnd (gameObject, isUp);
								}
						} else if (delta.y < -10.0f) {
								isUp = false;
								lockDrag = true;
								if (onDragEnd != null) {
										onDragEnd (gameObject, isUp);
								}
						}
				}
		}

		void OnPress (bool isPressed)
		{
				lockDrag = false;
		}

		public override void SetContentData (CardData data, int stars)
		{
				base.SetContentData (data, stars);
				// 8 stars shows an extra count of 3.
				if (stars > 5) {
				Label_Description.text = Localization.Get("额外卡牌") + ":" + (stars - 5);
				} else {
				Label_Description.text = string.Empty;
			}
		}

		public void ReduceStar (int reduceCount)
		{
				if (cardResult.cardstar > 0) {
						// Previews a reduced count without changing cardResult. At 7 stars,
						// reducing by 3 gives 4, so the view shows 4 stars, an empty description
						// and white colour.
						int lastStarCount = cardResult.cardstar - reduceCount;
						int result = lastStarCount > 5 ? 5 : lastStarCount;
						if (CardStar.setStar (result)) {
								GlobalFunctions.SetUITransformColor (transform, result > 0 ? Color.white : Color.black);
						}
						if(lastStarCount > 5)
						{
							Label_Description.text = Localization.Get("额外卡牌") + ":" + (lastStarCount - 5);
						}else{
						Label_Description.text = string.Empty;
						}
				}
		}
}

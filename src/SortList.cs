/*
 * Sorts a List in place with a pairwise exchange sort chosen by the list's data type. Strings and
 * tags compare as strings; integer, boolean, enum, toggle and layer items compare as ints; floats
 * compare directly. Vector2, Vector3, Rect and Color items compare on the components named by the
 * criterion. Object lists, like data types not in the switch, are left unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Sorts the items in the specified List.")]
	[Help("es","Ordena los elementos de la lista (List) especificada.")]
	public sealed class SortList: ListAction
	{
		public enum SortingType
		{
			Ascending,
			Descending
		}

		public enum Vector2Criterion
		{
			XY,
			X,
			Y
		}

		public enum Vector3Criterion
		{
			XYZ,
			XY,
			XZ,
			YZ,
			X,
			Y,
			Z
		}

		public enum RectCriterion
		{
			PositionSize,
			Position,
			Size,
			X,
			Y,
			Width,
			Height
		}

		public enum ColorCriterion
		{
			RGBA,
			RGB,
			R,
			G,
			B,
			A
		}

		[SerializeField] private SortingType _sortingType;
		/// <summary>
		/// One int is serialized for every data type, and Execute casts it to the criterion enum
		/// that matches the list. The same number therefore means different things: 2 is Y for
		/// Vector2, XZ for Vector3, Size for Rect and R for Color.
		/// </summary>
		[SerializeField] private int _criterion;

		public SortList()
		{
		}

		protected override void OnExecute()
		{
			Execute(GetList(), _sortingType == SortingType.Descending, _criterion);
		}

		public static void Execute(List list, bool desc, int criterion)
		{
			if (list == null) {
				return;
			}

			switch (list.dataType) {
			case DataType.String:
			case DataType.Tag:
				SortString(list, desc);
				break;
			case DataType.Integer:
			case DataType.Boolean:
			case DataType.Enum:
			case DataType.Toggle:
			case DataType.Layer:
				// Int type
				SortInteger(list, desc);
				break;
			case DataType.Float:
				SortFloat(list, desc);
				break;
			case DataType.Vector2:
				SortVector2(list, desc, (Vector2Criterion)criterion);
				break;
			case DataType.Vector3:
				SortVector3(list, desc, (Vector3Criterion)criterion);
				break;
			case DataType.Rect:
				SortRect(list, desc, (RectCriterion)criterion);
				break;
			case DataType.Color:
				SortColor(list, desc, (ColorCriterion)criterion);
				break;
			case DataType.Object:
				break;
			}
		}

		private static void SortString(List list, bool desc)
		{
			// invert is the CompareTo result that triggers a swap: 1 when ascending and -1 when
			// descending. Equal items return 0 and stay in place.
			int invert = desc ? -1 : 1;
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					if (list.GetStringAt(i).CompareTo(list.GetStringAt(j)) == invert) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortInteger(List list, bool desc)
		{
			int invert = desc ? -1 : 1;
			// Each index i is compared with every later j and swapped when out of order. After the
			// inner loop, position i holds the smallest remaining value, or the largest when
			// descending.
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					// Example, ascending [3, 1]: 3.CompareTo(1) is 1, which equals invert, so the
					// items swap to [1, 3]. Descending sets invert to -1, so [1, 3] swaps to [3,
					// 1].
					if (list.GetIntAt(i).CompareTo(list.GetIntAt(j)) == invert) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortFloat(List list, bool desc)
		{
			// Same scheme as SortInteger, using float CompareTo.
			int invert = desc ? -1 : 1;
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					if (list.GetFloatAt(i).CompareTo(list.GetFloatAt(j)) == invert) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortVector2(List list, bool desc, Vector2Criterion criterion)
		{
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Vector2 v1 = list.GetVector2At(i);
					Vector2 v2 = list.GetVector2At(j);
					bool needsToSwap = false;
					switch (criterion) {
					case Vector2Criterion.XY:
						// For XY a swap needs both components larger. For example, (2,1) against
						// (1,2) stays put because y is not larger, so items are only reordered
						// where one exceeds the other on both axes.
						needsToSwap = v1.x > v2.x && v1.y > v2.y;
						break;
					case Vector2Criterion.X:
						needsToSwap = v1.x > v2.x;
						break;
					case Vector2Criterion.Y:
						needsToSwap = v1.y > v2.y;
						break;
					}
					// Descending negates the ascending test, so a swap also happens when the
					// compared components are equal or only some of them are larger.
					needsToSwap = desc ? !needsToSwap : needsToSwap;
					if (needsToSwap) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortVector3(List list, bool desc, Vector3Criterion criterion)
		{
			// Same scheme as SortVector2, where each multi-axis criterion swaps only when v1
			// exceeds v2 on every named axis.
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Vector3 v1 = list.GetVector3At(i);
					Vector3 v2 = list.GetVector3At(j);
					bool needsToSwap = false;
					switch (criterion) {
					case Vector3Criterion.XYZ:
						needsToSwap = v1.x > v2.x && v1.y > v2.y && v1.z > v2.z;
						break;
					case Vector3Criterion.XY:
						needsToSwap = v1.x > v2.x && v1.y > v2.y;
						break;
					case Vector3Criterion.XZ:
						needsToSwap = v1.x > v2.x && v1.z > v2.z;
						break;
					case Vector3Criterion.YZ:
						needsToSwap = v1.y > v2.y && v1.z > v2.z;
						break;
					case Vector3Criterion.X:
						needsToSwap = v1.x > v2.x;
						break;
					case Vector3Criterion.Y:
						needsToSwap = v1.y > v2.y;
						break;
					case Vector3Criterion.Z:
						needsToSwap = v1.z > v2.z;
						break;
					}
					needsToSwap = desc ? !needsToSwap : needsToSwap;
					if (needsToSwap) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortRect(List list, bool desc, RectCriterion criterion)
		{
			// Rect criteria follow the same rule, with PositionSize requiring x, y, width and
			// height all to be larger.
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Rect r1 = list.GetRectAt(i);
					Rect r2 = list.GetRectAt(j);
					bool needsToSwap = false;
					switch (criterion) {
					case RectCriterion.PositionSize:
						needsToSwap = r1.x > r2.x && r1.y > r2.y && r1.width > r2.width && r1.height > r2.height;
						break;
					case RectCriterion.Position:
						needsToSwap = r1.x > r2.x && r1.y > r2.y;
						break;
					case RectCriterion.Size:
						needsToSwap = r1.width > r2.width && r1.height > r2.height;
						break;
					case RectCriterion.X:
						needsToSwap = r1.x > r2.x;
						break;
					case RectCriterion.Y:
						needsToSwap = r1.y > r2.y;
						break;
					case RectCriterion.Width:
						needsToSwap = r1.width > r2.width;
						break;
					case RectCriterion.Height:
						needsToSwap = r1.height > r2.height;
						break;
					}
					needsToSwap = desc ? !needsToSwap : needsToSwap;
					if (needsToSwap) {
						list.SwapValues(i, j);
					}
				}
			}
		}

		private static void SortColor(List list, bool desc, ColorCriterion criterion)
		{
			// Colors compare channel values the same way: RGBA needs all four channels larger, and
			// RGB ignores alpha.
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Color c1 = list.GetColorAt(i);
					Color c2 = list.GetColorAt(j);
					bool needsToSwap = false;
					switch (criterion) {
					case ColorCriterion.RGBA:
						needsToSwap = c1.r > c2.r && c1.g > c2.g && c1.b > c2.b && c1.a > c2.a;
						break;
					case ColorCriterion.RGB:
						needsToSwap = c1.r > c2.r && c1.g > c2.g && c1.b > c2.b;
						break;
					case ColorCriterion.R:
						needsToSwap = c1.r > c2.r;
						break;
					case ColorCriterion.G:
						needsToSwap = c1.g > c2.g;
						break;
					case ColorCriterion.B:
						needsToSwap = c1.b > c2.b;
						break;
					case ColorCriterion.A:
						needsToSwap = c1.a > c2.a;
						break;
					}
					needsToSwap = desc ? !needsToSwap : needsToSwap;
					if (needsToSwap) {
						list.SwapValues(i, j);
					}
				}
			}
		}
	}
}

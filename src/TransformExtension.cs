/*
 * Depth-first search below a transform for the first object with the given name. Inactive children
 * and their subtrees are skipped unless includeInactive is set, and null means no match.
 */
using UnityEngine;

public static class TransformExtension {

	// 子孫から名前で探す
	public static GameObject FindDeep (this Transform self, string name, bool includeInactive = false) {
		foreach (Transform child in self) {
			if (!includeInactive && !child.gameObject.activeSelf) {
				continue;
			}
			if (child.gameObject.name == name) {
				return child.gameObject;
			}
			GameObject found = child.FindDeep(name, includeInactive);
			if (found != null) {
				return found;
			}
		}
		return null;
	}
}

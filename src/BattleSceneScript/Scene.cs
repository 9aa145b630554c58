/*
 * Holds a list of cuts that starts empty; Clear empties it in place.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSceneScript {
	public class Scene {
		public Scene () {
			CutList = new List<Cut>();
		}

		public List<Cut> CutList { get; set; }

		public void Clear() {
			CutList.Clear();
		}
	}
}

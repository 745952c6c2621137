/*
 * Gives each helper a hidden, serialized GUID. A new GUID is made when the field is empty, or when
 * another loaded helper has the same value, such as after an object is duplicated.
 */
using System;
using Pathfinding.Util;
using UnityEngine;

namespace Pathfinding{
	/// <summary>
	/// ExecuteInEditMode lets Awake run in the editor as well.
	/// </summary>
	[UnityEngine.ExecuteInEditMode]
	[UnityEngine.HelpURL("http://arongranberg.com/astar/docs/class_pathfinding_1_1_unity_reference_helper.php")]
	public class UnityReferenceHelper : MonoBehaviour{
		[HideInInspector]
		[SerializeField]
		private string guid;

		public string GetGUID(){
			return this.guid;
		}

		public void Awake(){
			this.Reset ();
		}

		public void Reset(){
			if (string.IsNullOrEmpty(this.guid)){
				this.guid = Guid.NewGuid().ToString();
				Debug.Log("Created new GUID - "+guid);
			}else{

				UnityReferenceHelper[] helpers = FindObjectsOfType(typeof(UnityReferenceHelper)) as UnityReferenceHelper[];

				foreach (UnityReferenceHelper helper in helpers){
					if (helper != this && this.guid == helper.guid){
						this.guid = Guid.NewGuid().ToString();
						Debug.Log("Created new GUID - "+guid);
						return;
					}
				}
			}
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DEMO2: Show a table's all records in a single page.
/// Attention: Don't executing any explicit SQL implictly !!!!!!!
/// </summary>
public class DemoEasySQLiteStaticController : MonoBehaviour {

		public EasySQLiteManager staticDB;

		/// <summary>
		/// Field names must match the Item table's columns.
		/// </summary>
		public class Item {

				[EasySQLiteManager.PrimaryKey]
				public int id {
						get;
						set;
				}

				public string name {
						get;
						set;
				}

				public int count {
						get;
						set;
				}
		}



		/// <summary>
		/// OnGUI can run several times a frame, and each call queries the whole table again.
		/// </summary>
		public void OnGUI ()
		{
				//1. Define a empty window.
				GUI.Box (new Rect (30, 25, 400, 450), string.Empty);

				GUI.Box (new Rect (50, 40, 360, 30), string.Empty);
				GUI.Label (new Rect (60, 45, 100, 20), "Id Number   |");
				GUI.Label (new Rect (160, 45, 100, 20), "Item Name  ");
				GUI.Label (new Rect (300, 45, 100, 20), "|       Stocks  ");
				GUI.BeginGroup (new Rect (Screen.width / 2 - 160, Screen.height / 2 - 235, 1000, 1000));

				//3. Show all records.
				List<Item> items = staticDB.Select<Item> ("Select * from Item ");

				// Rows are 22 px apart, so row 4 is drawn at y = 88.
				for (int i = 0; i < items.Count; i++) {
						GUI.Label (new Rect (1, i * 22, 100, 20), items [i].id.ToString ());
						GUI.Label (new Rect (80, i * 22, 100, 20), items [i].name);
						GUI.Label (new Rect (260, i * 22, 150, 20), items [i].count.ToString ());
				}
				GUI.EndGroup ();
		}
}

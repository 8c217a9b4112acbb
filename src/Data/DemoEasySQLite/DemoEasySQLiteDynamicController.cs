using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DEMO1: Show UI interface for dynamically creating / updating / deleting / querying table and records.
/// </summary>
public class DemoEasySQLiteDynamicController : MonoBehaviour
{
		public EasySQLiteManager dynamicDB;

		string[] countList;

		private string WIN =string.Empty;
		private string TIE =string.Empty;
		private string LOST =string.Empty;
		private string COUNT =string.Empty;
		private string value = string.Empty;
		private string key = string.Empty;
		public static DemoEasySQLiteDynamicController Instance=null;
		/// <summary>
		/// Set in Awake so other scripts can reach this instance from their own Start; if several
		/// copies exist, the last one to wake is kept.
		/// </summary>
		void Awake() {
				Instance=this;
		}
		/// <summary>
		///  This is a sample of Table "ChunkData", which has these fields :
		///  key  : It's a primary key called "key" . As is shown in the definition,it will be converted into field as a text format.
		///  value : A integer format value called "value".
		///  WIN, TIE, LOST, COUNT : Integer counters of the player's record.
		/// </summary>
		public class ChunkData
		{
				[EasySQLiteManager.PrimaryKey]
				public string key{ get; set; }

				public int value{ get; set; }
				public int  WIN { get; set; }
				public int  TIE { get; set; }
				public int  LOST { get; set; }
				public int COUNT { get; set; }

		}

		/// <summary>
		/// Start this instance. Load all existing items, reset the first record on the first run, and log it.
		/// </summary>
		void Start ()
		{
				if (!dynamicDB.ExistTable<ChunkData> ()) {
				}
				UpdateList();
				// GetInt returns 0 when the key is absent, so this branch runs once per device and
				// then the flag stays 1.
				if(PlayerPrefs.GetInt("XXXX")==0){
						PlayerPrefs.SetInt("XXXX",1);
						// UpdateList must run first: UpdateRecord writes to list[0], and the table
						// needs at least one row or this throws.
						UpdateRecord(0, 0, 0, 0);
				}
						
				// Requires at least one row; an empty table throws here.
				Debug.Log ("Key   :  " + list[0].key+"\n"+ "  win    :   " +list[0].WIN+"\n"+ "  Tie    :   " +list[0].TIE+"\n"+ "  Lost    :   " +list[0].LOST+"\n"+ "  Count    :   " +list[0].COUNT);
		}

		/// <summary>
		/// DON't use this if the dB is prepared, A example of create table SQL:
		/// "CREATE TABLE \"ChunkData\" (\"id\" INTEGER PRIMARY KEY NOT NULL,\"name\" Text,\"count\" INTEGER)"
		/// </summary>
		private void CreateTable ()
		{
				string sql = "CREATE TABLE \"ChunkData\" (\"id\" INTEGER PRIMARY KEY NOT NULL, \"name\" Text,\"count\" INTEGER)";
				dynamicDB.ExecuteNonQuery (sql);
		}

		/// <summary>
		/// Insert a new Record.
		/// </summary>
		private void InsertRecord ()
		{
				ChunkData chunkData = new ChunkData ();
				chunkData.key = key;
				// int.Parse throws on empty or non-numeric text, so every field must hold a whole
				// number before Insert.
				chunkData.value = int.Parse (value);

				chunkData.WIN=int.Parse (WIN);
				chunkData.TIE=int.Parse (TIE);
				chunkData.LOST=int.Parse (LOST);
				chunkData.COUNT=int.Parse (COUNT);

				dynamicDB.Insert<ChunkData> (chunkData);
		}

		/// <summary>
		/// Delete a  Record.
		/// </summary>
		private void DeleteRecord (ChunkData item)
		{
				ChunkData chunkData = new ChunkData ();
				// Only key and value are copied; the counters are left at 0.
				chunkData.key = item.key.ToString ();
				chunkData.value = item.value;
				dynamicDB.Delete<ChunkData> (chunkData);
		}

		/// <summary>
		/// Update a new Record.
		/// </summary>
		/// 
		public void UpdateRecord (int win, int tie, int lost, int count)
		{
				// Always rewrites the first queried row, keyed by its key, and keeps list[0] in
				// step with what is written.
				ChunkData chunkData = new ChunkData ();
				chunkData.key = list [0].key;
				// value is forced to 0 on every update, whatever was typed.
				list [0].value = 0;
				chunkData.value = list [0].value;
				list [0].WIN = win;
				chunkData.WIN = win;

				list [0].TIE = tie;
				chunkData.TIE = tie;

				list [0].LOST = lost;
				chunkData.LOST = lost;

				list [0].COUNT = count;
				chunkData.COUNT = count;


				dynamicDB.UpdateRecord<ChunkData> (chunkData);
		}



		public List<ChunkData> list;
		/// <summary>
		/// Query all Records.
		/// </summary>
		public List<ChunkData> QueryRecord ()
		{
				return dynamicDB.Select<ChunkData> ("Select * from ChunkData");
		}

		private void RecordEditorGUI ()
		{

				//1. Define a empty window
				GUI.Box (new Rect (50, 30, 400, 700), string.Empty);
				GUI.BeginGroup (new Rect (Screen.width / 2 - 190, Screen.height / 2 - 270, 1000, 1000));

				//2.Query all items from dB .
				list = QueryRecord ();
				for (int i = 0; i < list.Count; i++) {
						GUI.Label (new Rect (10, i * 25, 100, 20), list [i].key.ToString ());
						GUI.Label (new Rect (120, i * 25, 100, 20), list [i].value.ToString ());
						GUI.Label (new Rect (220, i * 25, 100, 20), list [i].WIN.ToString ());
						GUI.Label (new Rect (320, i * 25, 100, 20), list [i].TIE.ToString ());
						GUI.Label (new Rect (420, i * 25, 100, 20), list [i].LOST.ToString ());
						GUI.Label (new Rect (520, i * 25, 100, 20), list [i].COUNT.ToString ());		

					
						// countList was sized in UpdateList; a row added since then has no slot
						// until UpdateList runs again.
						if (countList [i] == null) {
								countList [i] = string.Empty;
						}

						// Keeps only digits and dots, so "1a2" becomes "12"; int.Parse below
						// throws if the box is empty or holds a dot.
						countList [i] = Regex.Replace (GUI.TextArea (new Rect (300, i * 25, 60, 20), countList [i]), @"[^.0-9]", string.Empty);
				
						//4. Update a record.
						if (GUI.Button (new Rect (230, i * 25, 60, 20), "Update")) {
								// Row 3 of the list sits at y = 3 * 25 = 75 within the group.
								list [i].value = int.Parse (countList [i]);

								UpdateRecord (1, 3, 4, 4);
						
								Clear ();
				
						} else if (GUI.Button (new Rect (160, i * 25, 60, 20), "Delete")) {
								//5. Delete a record.
								DeleteRecord (list [i]);
						}
				}
		
				//6. Add  a New Record. 
				GUI.Label (new Rect (100, 300, 100, 20), "key: ");
				key = Regex.Replace (GUI.TextArea (new Rect (200, 300, 100, 20), key), string.Empty, string.Empty);
		
				GUI.Label (new Rect (100, 320, 100, 100), "value: ");
				value = GUI.TextArea (new Rect (200, 320, 100, 20), value, 20);
		


				//7. Insert a New Record.
				if (GUI.Button (new Rect (140, 400, 100, 40), "Insert")) {
						InsertRecord ();
						UpdateList ();
						Clear ();
				}


				GUI.contentColor = Color.yellow;
				//8. Description.
				GUI.Label (new Rect (135, 265, 180, 30), "Please input all fields");


				//9. Relevant prompt.
				for (int i = 0; list.Count > i; i++) {
						// Shows the prompt when the typed key matches any existing row.
						if (list [i].key.ToString () == key) {
								GUI.Label (new Rect (300, 180, 150, 30), "key already exist");
						} else if (key != string.Empty && value == string.Empty) {
				
						}	
				}
				GUI.EndGroup ();
		}




		/// <summary>
		/// clear
		/// </summary>
		private void Clear ()
		{
				key = string.Empty;
				value = string.Empty;

		}

		/// <summary>
		/// Copies the first row's counters into the shared record and resets countList, which drops
		/// any text typed in the Update boxes.
		/// </summary>
		private void UpdateList ()
		{

				list = QueryRecord ();
				GameManager._obj.m_p_record.WIN=list [0].WIN;
				GameManager._obj.m_p_record.TIE=list [0].TIE;
				GameManager._obj.m_p_record.LOST=list [0].LOST;
				GameManager._obj.m_p_record.COUNT=list [0].COUNT;
				countList = new string[list.Count];
		}
}

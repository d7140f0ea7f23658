/*
 * Lays stage prefabs end to end along z, 19.2 units apart, under stageFolder. Eight go down in
 * Awake, at 19.2 up to 153.6, and one more each time WallDestroy sends StageGenerate, so the ninth
 * lands at 172.8.
 */
using UnityEngine;

public class StageGenerator : MonoBehaviour
{
		public GameObject stage;
		public GameObject stageFolder;
		
		private const float INTERVAL = 19.2f;
		private float curentPositionZ;
		private int initStageSu = 8;

		void Awake ()
		{
				for (int i=0; i<initStageSu; i++) {
						StageGenerate ();
				}
		}
		
		private void StageGenerate ()
		{
				curentPositionZ = curentPositionZ + INTERVAL;
			   
				GameObject s = (Instantiate (stage, 
                                            new Vector3 (0, 0, curentPositionZ), 
                                            Quaternion.identity)
				                as GameObject);
			
				s.transform.parent = stageFolder.transform;
		}
}

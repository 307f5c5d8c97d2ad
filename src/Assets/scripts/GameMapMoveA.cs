/*
 * Eases the camera sideways toward an x target taken from the player's lateral position, leaving y
 * and z as they are. Inside half of each road bound reported by playerManagerScript the target is
 * 0; beyond that it grows linearly toward cameraMinX or cameraMaxX. Lerp covers 5% of the
 * remaining gap per frame, so the easing speed depends on frame rate.
 */
using System;
using UnityEngine;


	public class GameMapMoveA : MonoBehaviour
	{
		

        public GameObject cameraObj;   //主角、摄像机地图

        public GameObject playerA;
        public GameObject playerB;
        public GameObject playerC;

        // 摄象机到玩家之间的距离
        [Range(-100f, 100f)]
        public float cameraOffsetZ = -2.5f;    //摄象机偏离玩家的距离   主角的坐标依次从AB下  C
        [Range(-100f, 100f)]
        public float cameraOffsetY = 3f;

        // 代码开始用
        private void Start()
        {
          
        }

		void Update() 
		{				
            
            float roadSocpeMin = playerManagerScript.getRoadScopeMin();
            float roadSocpeMax = playerManagerScript.getRoadScopeMax();
            float cameraMinX = -0.3f;
            float cameraMaxX = 0.3f;
            float playerx = playerManagerScript.Static.getPlayerMoveCenterPositionX();
            float wantToX = 0.0f;
            // Example with a min bound of -4 and the player at -3: (-3 - -2) / -2 = 0.5, giving a
            // target of -0.15. At the road edge itself the ratio is 1, so the target equals
            // cameraMinX or cameraMaxX.
            if (playerx < roadSocpeMin / 2)
                wantToX = cameraMinX * ((playerx - roadSocpeMin / 2) / (roadSocpeMin / 2));
            else if (playerx > roadSocpeMax / 2)
                wantToX = cameraMaxX * ((playerx - roadSocpeMax / 2) / (roadSocpeMax / 2));
            else
                wantToX = 0.0f;

            float cameraChangePositionX = cameraObj.transform.position.x;
            cameraChangePositionX = Mathf.Lerp(cameraChangePositionX, wantToX, 0.05f);
            cameraObj.transform.position = new Vector3(cameraChangePositionX, cameraObj.transform.position.y, cameraObj.transform.position.z);
           
        }
	}

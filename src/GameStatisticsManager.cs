/*
 * Reports total play time as the seconds saved in DalmebexGameSaveManager plus the time since this
 * session's start stamp. It also forwards the saved idle-time and kill-count totals. Start stamps
 * the session open time. toSave writes the combined total and restamps, so the next total does not
 * count the same seconds twice.
 */
using UnityEngine;
using System;

public class GameStatisticsManager : MonoBehaviour {
		//-------------------------------------------------
		private int timeYear ;
		/// <summary>
		/// Session start stamp, stored to whole seconds, so sub-second time is dropped each time it
		/// is restamped.
		/// </summary>
		private int timeMonth ;
		private int timeDay ;
		private int timeHour ;
		private int timeMinute ;
		private int timeSecond ;
		public static GameStatisticsManager Static;
		//-------------------------------------------------
		private void Start(){
				Static=this;
				refreshGameOpenTime();
		}
		private void refreshGameOpenTime(){
				System.DateTime now=System.DateTime.Now;
				timeYear=now.Year;
				timeMonth=now.Month;
				timeDay=now.Day;
				timeHour=now.Hour;
				timeMinute=now.Minute;
				timeSecond=now.Second;
		}
		/// <summary>
		/// Seconds since the stored start stamp, rebuilt as a DateTime from the six fields.
		/// </summary>
		private float getOncePlayingTime(){
				System.DateTime now=System.DateTime.Now;
				System.DateTime last=new System.DateTime(timeYear,timeMonth,timeDay,timeHour,timeMinute,timeSecond);
				System.TimeSpan ts=now.Subtract(last);
				float z=(float)ts.TotalSeconds;
				return z;
		}
		public void toSave(){
				DalmebexGameSaveManager.Static.setTotalTimeSecond(getPlayingTime());
				refreshGameOpenTime();
		}
		/// <summary>
		/// Gets the playing time.
		/// </summary>
		/// <returns>总在线时长</returns>
		public float getPlayingTime(){
				float z=getOncePlayingTime()+DalmebexGameSaveManager.Static.getTotalTimeSecond();
				return z;
		}
		/// <summary>
		/// Gets the gua ji time.
		/// </summary>
		/// <returns>The gua ji time.</returns>
		public float getGuaJiTime(){
				return DalmebexGameSaveManager.Static.getTotalGuaJiSecond();
		}
		/// <summary>
		/// Gets the kill enemy count.
		/// </summary>
		/// <returns>The kill enemy count.</returns>
		public float getKillEnemyCount(){
				return DalmebexGameSaveManager.Static.getTotalKillEnemyCount();
		}
}

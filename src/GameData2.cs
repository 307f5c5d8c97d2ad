/*
 * Keeps one record per video id in videoPayForList, holding a lock with a start time and required
 * wait, plus a per-day view count. Each public method that uses a record finds it through
 * getGameSeeVideoPayFor, which fills the list through FirstGameDataManager on a miss. It then
 * reads or stamps the record with DateTime.Now. setVideoLock and toAddOneDayVideoSeeCount write
 * the same year-to-second fields, so the later call decides the stored time.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameData2 {
		//---------------------------------------------------------------------
		public string key;
		
		public List<GameSeeVideoPayFor> videoPayForList;
		public GameData2(){
				videoPayForList=new List<GameSeeVideoPayFor>();
				
		}
		//---------------------------------------------------------------------
		public int getVideoOpenNeedSecond(int str){
				// Returns needSecond minus the whole seconds since the stamped time: needSecond
				// 300 stamped 120 s ago gives 180. The value drops below zero once the wait has
				// passed, because isLock is not cleared here. An unlocked record gives 0.
				GameSeeVideoPayFor gamePayFor=getGameSeeVideoPayFor(str);
				if(gamePayFor.isLock){
						System.DateTime last=new System.DateTime(gamePayFor.year,gamePayFor.month,gamePayFor.day
								,gamePayFor.hour,gamePayFor.minute,gamePayFor.second);
						
						System.DateTime now=System.DateTime.Now;
						System.TimeSpan ts=now.Subtract(last);
						int s=gamePayFor.needSecond-(int)(ts.TotalSeconds);
						return s;
				}
				return 0;
		}
		public void setVideoLock(int str,int needSecond){
				GameSeeVideoPayFor gamePayFor=getGameSeeVideoPayFor(str);
				gamePayFor.isLock=true;
				System.DateTime now=System.DateTime.Now;
				gamePayFor.year=now.Year;
				gamePayFor.month=now.Month;
				gamePayFor.day=now.Day;
				
				gamePayFor.hour=now.Hour;
				gamePayFor.minute=now.Minute;
				gamePayFor.second=now.Second;
				gamePayFor.needSecond=needSecond;
		}
		/// <summary>
		/// Same calendar day as the stamp adds one. Otherwise the count restarts at 1 and the whole
		/// stamp, which is also the lock start, moves to now.
		/// </summary>
		public void toAddOneDayVideoSeeCount(int str){
				GameSeeVideoPayFor gamePayFor=getGameSeeVideoPayFor(str);
				System.DateTime now=System.DateTime.Now;
				if(now.Year==gamePayFor.year
						&&now.Month==gamePayFor.month
						&&now.Day==gamePayFor.day){
						gamePayFor.todayCount++;
						
				}else{
						gamePayFor.todayCount=1;
						gamePayFor.year=now.Year;
						gamePayFor.month=now.Month;
						gamePayFor.day=now.Day;
						
						gamePayFor.hour=now.Hour;
						gamePayFor.minute=now.Minute;
						gamePayFor.second=now.Second;
				}
		}
		
		
		
		/// <summary>
		/// A todayCount of 1 is passed as index 0 to the ad manager's cool-time lookup.
		/// </summary>
		public int getVideoCoolTime(int str){
				GameSeeVideoPayFor gamePayFor=getGameSeeVideoPayFor(str);
				int z=gamePayFor.todayCount;
				return DalmebexADManager.Static.getAdCoolTime(str,z-1);
		}
		/// <summary>
		/// Searches the list by videoPayForId. On a miss it calls
		/// FirstGameDataManager.addVideoPayFor with ids 5 to 8 and this object, then searches
		/// again.
		/// </summary>
		private GameSeeVideoPayFor getGameSeeVideoPayFor(int str){
				foreach (var item in videoPayForList){
						
						if(item.videoPayForId==str){
								return item;
						}
				}
				FirstGameDataManager.Static.addVideoPayFor(5,this);
				FirstGameDataManager.Static.addVideoPayFor(6,this);
				FirstGameDataManager.Static.addVideoPayFor(7,this);
				FirstGameDataManager.Static.addVideoPayFor(8,this);
				return getGameSeeVideoPayFor(str);
		}
		
		
		
		/// <summary>
		/// Returns 5 for every id.
		/// </summary>
		public int getVideoTodayLeftCount(int str){
				return 5;
		}
		/// <summary>
		/// One record per video id: the lock flag, the stamped time split into calendar fields, the
		/// required wait in seconds and the day's view count.
		/// </summary>
		public class GameSeeVideoPayFor{
				public int videoPayForId;
				public bool isLock;
				public int year;
				public int month;
				public int day;
				public int hour;
				public int minute;
				public int second;
				public int needSecond;
				public int oneDayTotal;
				public int todayCount;
		}
}

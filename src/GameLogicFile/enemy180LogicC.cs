/*
 * Runs one boss enemy as an animator-driven state machine. It plays a debut, tilts and turns
 * toward the middle player, then alternates two attacks with idle pauses between them. Each Update
 * runs the current state's handler, which waits for its clip to finish (normalizedTime reaching 1)
 * and then calls a toState method that sets currentState and plays the next clip. Player bullets
 * in OnTriggerEnter and toBigSkillHurt share the hpState thresholds, the isBeAttack flash guard
 * and the path into toStateDead. loadLevelIni must fill HP, speeds, angles and bullet lists, and
 * setBossHp must supply the health bar object, before damage arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy180LogicC: MonoBehaviour {
  /// <summary>
  /// Passed unchanged as the last argument of every bullet this enemy creates through
  /// EnemyBulletCreator.
  /// </summary>
  public const int ownFiveElement= 5;


  
  /// <summary>
  /// Values stored in currentState; runGameLogic has cases for debut, both stand-still states, the
  /// body-angle check, both attacks, dead and injured.
  /// </summary>
  private const int STATE_WAIT_FOR = 0;
  private const int STATE_DEBUT = 1;
  private const int STATE_ATTACK_1 = 2;
  private const int STATE_ATTACK_2 = 3;   
  private const int STATE_STAND_STILL = 5;    
  private const int STATE_STAND_STILL_2 = 6;    
  private const int STATE_DEAD = 20;

  private const int STATE_RECYCLE = 30;
  
  private const int STATE_INJURED = 40;
  

    private const int STATE_CHECK_BODY_ANGLE_X = 60;


    /// <summary>
    /// Field positions in the comma-separated level string read by loadLevelIni. Bullet names
    /// follow from position 14: first bullet1Total names for attack 1, then bullet2Total names for
    /// attack 2.
    /// </summary>
    private const int INI_HP = 0;
    private const int INI_ATTACK_1 = 1;
    private const int INI_ATTACK_2 = 2;
    private const int INI_BODY_ANGLE_X = 3;
    private const int INI_REST_ROTATE_SPEED = 4;
    private const int INI_ACTION_RATE = 5;
    private const int INI_BULLET_1_P_X = 6;
    private const int INI_BULLET_1_P_Y = 7;
    private const int INI_BULLET_1_P_Z = 8;
    private const int INI_BULLET_2_P_X = 9;
    private const int INI_BULLET_2_P_Y = 10;
    private const int INI_BULLET_2_P_Z = 11;
    private const int INI_BULLET_1_TOTAL = 12;
    private const int INI_BULLET_2_TOTAL = 13;



  /*  data and logic BEGIN  */
  private int ani_debutState = Animator.StringToHash("debut");
  /// <summary>
  /// Hashes of animator state names, compared with shortNameHash of layer 0 to know which clip is
  /// really playing.
  /// </summary>
  private int ani_idleState = Animator.StringToHash("idle");
  private int ani_attackState1 = Animator.StringToHash("attack1");
  private int ani_attackState2 = Animator.StringToHash("attack2");
  private int ani_deadState = Animator.StringToHash("dead");
  private int ani_injuredState = Animator.StringToHash("injured");



  /// <summary>
  /// hpState only moves forward, NORMAL to LOW to DANGE, and each step plays the injured clip once
  /// and raises currentActionSpeed.
  /// </summary>
  private int HP_STATE_NORMAL = 1;
  private int HP_STATE_LOW = 2;
  private int HP_STATE_DANGE = 3;    
  private int hpState;

    private int currentState;

  private float currentHp;
  private float totalHp;

  private Animator animator;

  /// <summary>
  /// Written to the animator speed parameters and used to scale rotation time. loadLevelIni sets it
  /// to 0.8 times actionSpeedRate, it becomes 1.0 times below half HP and 1.1 times below a fifth.
  /// </summary>
  public float currentActionSpeed;
  public float actionSpeedRate;
  
  private bool isBeAttack;
  
  private bool isDead;
 
 /* 静态敌机  begin  */
  public float restRotateSpeed;

  public float bodyAngleX;
 /* 静态敌机  end  */


  private float hpRate;
 

 
  public Vector3 bulletCreateVec1;
  private int ownBulletIndex1;
  private List<int> ownBulletIndexList1;
  /// <summary>
  /// Holds the object last returned by toAttack1; toStateDead tells it to die if it is still
  /// active.
  /// </summary>
  private GameObject bulletCreater1; 
  private float attackValue1;
 
  public Vector3 bulletCreateVec2;
  private int ownBulletIndex2;
  private List<int> ownBulletIndexList2;   
  private GameObject bulletCreater2;
  private float attackValue2;
 

  
     /* shader对象  BEGIN   */    
    private float material_normal_Brigness;
    /// <summary>
    /// Colour and intensity read from the first child's material in initOwnShader, restored by
    /// changeShader after a hit flash.
    /// </summary>
    private Color material_normal_Color;

    private float material_beAttack_Brigness;
    /// <summary>
    /// Set equal to the normal colour, so the flash changes only the intensity, to 4.
    /// </summary>
    private Color material_beAttack_Color;
    /* shader对象   END   */

    private int heroId;

    /// <summary>
    /// Health bar object that receives setIsBossShow and setBossPercent messages; it must be
    /// assigned through setBossHp before toHurt runs.
    /// </summary>
    private GameObject bossHp;
  
  
  /// <summary>
  /// Does not read level data; totalHp, speeds and bullet lists come only from loadLevelIni.
  /// </summary>
  void Start() {
    hpState = HP_STATE_NORMAL;
    isBeAttack = false;

      isDead = false;

      animator = gameObject.GetComponent<Animator>();
      
    initOwnShader();

      toStateDebut();
  }




void toStateInjured() {
    currentState = STATE_INJURED;
    animator.Play(ani_injuredState);
    animator.SetFloat("injuredSpeed",currentActionSpeed);
}

  void toStateDebut() {
      currentState=STATE_DEBUT;

      animator.Play(ani_debutState);
  }
  
  void initOwnShader() {
      // Assumes the visible mesh is child 0 with a Renderer whose material has the
      // _V_CW_IBL_Intensity property; all flash code uses the same child.
      Transform childBean= transform.GetChild(0);
      material_normal_Color= childBean.GetComponent<Renderer>().material.color;                
      material_normal_Brigness= childBean.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");                
    material_beAttack_Color= material_normal_Color;                
      material_beAttack_Brigness=4;                
  }


  /// <summary>
  /// Skips all logic while the game is not playing. After the state step, x is clamped into the
  /// road range given by playerManagerScript.
  /// </summary>
  void Update() {
     if(GameStateManager.Static.getIsGamePlaying()==false) {
        return;
    }       
      
     runGameLogic(Time.deltaTime);
     
     if(transform.position.x<playerManagerScript.getRoadScopeMin()) {
      transform.position =new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
    }
    if(transform.position.x>playerManagerScript.getRoadScopeMax()) {
      transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
    }      
  }

  
  void runGameLogic(float timePassed) {
      // With a zero step, the rotation handlers could compute 0/0 when the angle difference is
      // also zero; returning here keeps NaN out of Quaternion.Lerp.
      if(timePassed==0) {
          return;
      }      
      int stateValue= currentState;     
      switch(stateValue) {
          case STATE_DEBUT:
              debutLogic(timePassed);
            break;
        case STATE_STAND_STILL:
              standStillLogic(timePassed);
            break;                      
        case STATE_STAND_STILL_2:
              standStill2Logic(timePassed);
            break;     
        case STATE_CHECK_BODY_ANGLE_X:
              checkBodyAngleXLogic(timePassed);
            break;                      
      case STATE_ATTACK_1:
              attack1Logic(timePassed);
            break;            
      case STATE_ATTACK_2:
              attack2Logic(timePassed);
            break;          
      case STATE_DEAD:
              deadLogic(timePassed);
            break;      
      case STATE_INJURED:
            
              injuredLogic(timePassed);
            break;       
      }
     
  }
  

    void injuredLogic(float timePassed) {

        AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
        // Animator.Play takes effect on the next animator update, so the hash check stops a
        // finished previous clip's normalizedTime from ending this state early.
        if(stateInfo.shortNameHash==ani_injuredState) {
            if(stateInfo.normalizedTime>=1) {

                  toStateStandStill();                                
            }
        }    
    }

  
  void deadLogic(float timePassed) {

      AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
      if(stateInfo.shortNameHash==ani_deadState) {
          if(stateInfo.normalizedTime>=1) {
             // The object is destroyed only after the dead clip has fully played.
             Destroy(gameObject);              
              return;
          }
      }        
  }
  
   
  
  void debutLogic(float timePassed) {

      AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
      if(stateInfo.shortNameHash==ani_debutState) {
          if(stateInfo.normalizedTime>=1) {
             // The debut leads into the body-angle check, which plays idle and then starts the
             // attack cycle at attack 1.
             toStateCheckBodyAngleX();                
          }
      }            
  }
  
  /// <summary>
  /// The cycle is attack 1, stand still 2 (face 180), attack 2, stand still (face player), attack 1
  /// again.
  /// </summary>
  void attack1Logic(float timePassed) {
      AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
      if(stateInfo.shortNameHash==ani_attackState1) {
          if(stateInfo.normalizedTime>=1) {
              toStateStandStill2();              
          }
      }      
  }

  void attack2Logic(float timePassed) {
      AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
      if(stateInfo.shortNameHash==ani_attackState2) {
          if(stateInfo.normalizedTime>=1) {
              toStateStandStill();              
          }
      }          
  }
  
  void standStillLogic(float timePassed) {

          /* target  rotate begin */       
               Vector3 targetPosition= DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
               
               // Only the y euler angle of the look rotation toward the player is used as the
               // heading target.
               Quaternion quatRotate= DalmebexMathTools.Static.getQuaternion(targetPosition-transform.position);
               
               float targetBossAngleY= quatRotate.eulerAngles.y;
                                   
               // This is the raw difference of two euler y values in 0..360, so headings 350 and
               // 10 give 340, not 20.
               float lastAngle= Mathf.Abs(targetBossAngleY-transform.rotation.eulerAngles.y);
               
               // Example: lastAngle 90, restRotateSpeed 45 and currentActionSpeed 1 give 2
               // seconds; a 0.02 second frame then uses t = 0.01.
               float needTimeRotate= lastAngle/restRotateSpeed * currentActionSpeed;
               
               // Quaternion.Lerp clamps t to 1, so a zero or tiny needTimeRotate snaps to the
               // target. The x tilt is held at bodyAngleX and z at 0.
               transform.rotation =Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(bodyAngleX,targetBossAngleY,0)), timePassed/needTimeRotate);
          /*   target  rotate e end  */                 
          
      AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);			   
      if(stateInfo.shortNameHash==ani_idleState) {
          if(stateInfo.normalizedTime>=1) {
              toStateAttack1();              
          }
      }      
  }
  
  void standStill2Logic( float timePassed ) {

          /* target  rotate begin */       
               float targetBossAngleY=180;
                                   
               // This state turns toward a fixed heading of 180 instead of tracking the player,
               // using the same timing formula.
               float lastAngle= Mathf.Abs(targetBossAngleY-transform.rotation.eulerAngles.y);
               
               float needTimeRotate= lastAngle/restRotateSpeed * currentActionSpeed;
               
               transform.rotation =Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(bodyAngleX,targetBossAngleY,0)), timePassed/needTimeRotate);
          /*   target  rotate e end  */      
          
          AnimatorStateInfo stateInfo= animator.GetCurrentAnimatorStateInfo(0);             
          if(stateInfo.shortNameHash==ani_idleState) {
              if(stateInfo.normalizedTime>=1) {
                  toStateAttack2();              
              }
          }           
  }
  
  
  void checkBodyAngleXLogic( float timePassed ) {
  
   
      // The tilt grows with the idle clip's progress: with bodyAngleX 30 and normalizedTime 0.5
      // the x angle is 15, reaching 30 when the clip ends.
      float currentBodyAngleX= bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            
          transform.rotation =  Quaternion.Euler(new Vector3(currentBodyAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
          
          /* target  rotate begin */       
               Vector3 targetPosition= DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
               
               Quaternion quatRotate= DalmebexMathTools.Static.getQuaternion(targetPosition-transform.position);
               
               float targetBossAngleY= quatRotate.eulerAngles.y;
                                   
               float lastAngle= Mathf.Abs(targetBossAngleY-transform.rotation.eulerAngles.y);
               
               float needTimeRotate= lastAngle/restRotateSpeed * currentActionSpeed;
               
               // The x angle just set above is kept, so only the heading is eased toward the
               // player.
               transform.rotation =Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,targetBossAngleY,0)), timePassed/needTimeRotate);
          /*   target  rotate e end  */       
          AnimatorStateInfo  stateInfo= animator.GetCurrentAnimatorStateInfo(0);             
          if(stateInfo.shortNameHash==ani_idleState) {
              if(stateInfo.normalizedTime>=1) {
                  // The end of the idle clip both finishes the tilt and starts the first attack.
                  toStateAttack1();              
              }
          }        
  } 
  
   
  
  void toStateAttack1() {
      currentState= STATE_ATTACK_1;

      animator.Play(ani_attackState1);
      
      // Both attack clips share the attackSpeed parameter, so they speed up together as HP drops.
      animator.SetFloat("attackSpeed",currentActionSpeed);
  }

  void toStateAttack2() {
      currentState= STATE_ATTACK_2;
     animator.Play(ani_attackState2);
      animator.SetFloat("attackSpeed",currentActionSpeed);      
  }
  
  
  void toStateStandStill() {
      currentState= STATE_STAND_STILL;
     animator.Play(ani_idleState);
     animator.SetFloat("idleSpeed",currentActionSpeed);            
  }

  void toStateStandStill2() {
      currentState= STATE_STAND_STILL_2;
     animator.Play(ani_idleState);
     animator.SetFloat("idleSpeed",currentActionSpeed);            
  }  


  
  /// <summary>
  /// The idle clip's length sets how long the body-angle tilt takes.
  /// </summary>
  void toStateCheckBodyAngleX() {
      currentState= STATE_CHECK_BODY_ANGLE_X;            
     animator.Play(ani_idleState);
     animator.SetFloat("idleSpeed",currentActionSpeed);           
  }
  
  void toAttack2() {     
      // The integer Random.Range excludes its maximum, so with 3 entries index1 is 0, 1 or 2; the
      // list needs at least one entry.
      int index2= Random.Range(0,ownBulletIndexList2.Count);      
      // Only the latest creator is kept for toStateDead to stop.
      bulletCreater2= EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec2,ownBulletIndexList2[index2],attackValue2,ownFiveElement);      
  }
  
  void toAttack1() {     
      int index1= Random.Range(0,ownBulletIndexList1.Count);      
      bulletCreater1= EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList1[index1],attackValue1,ownFiveElement);           
  }








  
  void toCreaterEffectHit( Collider other) {
      GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
  }
  void toCreaterEffectSmite( Collider other) {
      GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);    
  }
  /// <summary>
  /// Plays the same smite effect as toCreaterEffectSmite, at the colliding object's position.
  /// </summary>
  void toCreaterEffectDead( Collider other) {
      GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);        
  }
  



  /// <summary>
  /// Follows the same threshold and flash rules as OnTriggerEnter, but applies damage itself
  /// through toHurt and spawns no hit effects.
  /// </summary>
  public void toBigSkillHurt(float valueP) {
          if(isDead==true) {
        return;
    }
    toHurt(valueP);

        if(currentHp>0)    {
            // While a flash is pending, further hits neither repaint nor schedule another
            // changeShader; the flag clears when changeShader runs.
            if(!isBeAttack) {                   
                  isBeAttack= true;
                
      Transform childBean= transform.GetChild(0);
      childBean.GetComponent<Renderer>().material.color= material_beAttack_Color;
      childBean.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
      
      
      Invoke("changeShader",0.05f);
            }
            // Only one threshold step happens per hit: with totalHp 1000, a hit from 600 to 100
            // sets only LOW, and DANGE waits for the next hit below 200.
            if(hpState==HP_STATE_NORMAL) {
                if(currentHp<totalHp*0.5f) {
                    hpState=HP_STATE_LOW;

                  currentActionSpeed= 1.0f * actionSpeedRate;
                  toStateInjured();                             
                }
            }else if(hpState==HP_STATE_LOW) {
                if(currentHp<totalHp*0.2f) {
                    hpState=HP_STATE_DANGE;

                  currentActionSpeed= 1.1f * actionSpeedRate;    
                  toStateInjured();                             
                    
                }
            }
        }else {
        
      // A killing blow also flashes the material before the dead state starts.
      Transform childBean= transform.GetChild(0);
      childBean.GetComponent<Renderer>().material.color= material_beAttack_Color;
      childBean.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
      
      
      Invoke("changeShader",0.05f);            
                toStateDead();
        }
  }
  
 
  /// <summary>
  /// This has no isDead check and lets HP go below zero. At zero or below the bar is hidden;
  /// otherwise it receives the fraction, e.g. 250 of 1000 gives 0.25.
  /// </summary>
  public void toHurt(float valueP)    {
      currentHp-=valueP;
      
        if(currentHp<=0)    {            
            bossHp.SendMessage("setIsBossShow",false);
        }else {            
            bossHp.SendMessage("setBossPercent",currentHp/totalHp);
        }  
  }


public void setHeroId(int valueP) {
    heroId= valueP;
}

    void OnTriggerEnter(Collider other)     {
        if(isDead==true) {
            return;
        }        
        // Matches any tag containing the substring playerBullet.
        if(other.tag.Contains("playerBullet")) {                        

            // currentHp is read only after this call has handled the collision.
            PlayerBulletColliderManager.Static.toHandleBossCollider(other,gameObject);
            
            if(currentHp>0)    {
                
                
                if(!isBeAttack) {                    
                    isBeAttack= true;
                    
                  Transform childBean= transform.GetChild(0);
                  childBean.GetComponent<Renderer>().material.color= material_beAttack_Color;
                  childBean.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
                  
                  Invoke("changeShader",0.05f);
                }
                // A hit that crosses a threshold plays the smite effect; any other hit plays the
                // smaller hit effect.
                if(hpState==HP_STATE_NORMAL) {
                    if(currentHp<totalHp*0.5f) {
                        hpState=HP_STATE_LOW;

                      currentActionSpeed= 1.0f * actionSpeedRate;                        
                      toStateInjured();
						toCreaterEffectSmite(other);
                        
                    }else {
                        toCreaterEffectHit(other);
                    }
                }else if(hpState==HP_STATE_LOW) {
                    if(currentHp<totalHp*0.2f) {
                        hpState=HP_STATE_DANGE;

                      currentActionSpeed= 1.1f * actionSpeedRate;              
                      toStateInjured();
                                        toCreaterEffectSmite(other);
                    }else {
                        toCreaterEffectHit(other);
                    }
                } else {
                    toCreaterEffectHit(other);
                }
            } else {                
                // Hits that find HP already at or below zero go to the death path.
                toCreaterEffectDead(other);          
                toStateDead();
            }  
        }

    }

    void toStateDead() {
        // Several paths reach here (bullets, big skill, toForceDead), so the guard keeps
        // notifications and bullet shutdown to a single time.
        if(isDead) {
            return;
        }
        // The player manager is told which hero made the kill, using the id from setHeroId.
        playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
        
        // Bullet creators that are already inactive are skipped.
        if(bulletCreater1!=null && bulletCreater1.activeSelf==true) {
            bulletCreater1.SendMessage("toStateDead");		                                        
        }
        if(bulletCreater2!=null&& bulletCreater2.activeSelf==true) {
            bulletCreater2.SendMessage("toStateDead");		                                        

        }

          // Once isDead is set, OnTriggerEnter and toBigSkillHurt ignore further hits.
          isDead=true;                    
    currentState= STATE_DEAD;
        /* 静态敌机  begin  */
          transform.rotation= Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
          /*  静态敌机  end  */
        animator.Play(ani_deadState);
        // Detaching keeps the world position, so the dying boss stops following its former parent.
        transform.parent=null;      
        
        GamePassManager.Static.toKillBigBoss();        
    }
    
    /// <summary>
    /// Called by name through Invoke 0.05 seconds after a hit; it restores the saved colour and
    /// intensity and allows the next flash.
    /// </summary>
    void changeShader() {
        /* change shader and color begin */
        isBeAttack= false;
        Transform childBean= transform.GetChild(0);
        childBean.GetComponent<Renderer>().material.color= material_normal_Color;
        childBean.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);                     

        /* change shader and color end */
                                            
    }


   

    public void toForceDead() {
        if(!isDead) {
            // Dealing totalHp takes HP to zero or below, which hides the health bar before the
            // boss dies.
            toHurt(totalHp);
            toStateDead();            
        }
    }

    public void setBossHp(GameObject obj) {
        bossHp=obj;
    }


    public void loadLevelIni(int level) {
        // The level string for key b180 holds fourteen fixed fields followed by bullet names.
        string levelEnemy = GameEnemyIniManager.Static.getLevelEnemy("b180",level);
        string[] iniStr = levelEnemy.Split(new char[]{','});

        // The invariant culture makes a dot the decimal separator whatever the device locale.
        totalHp = float.Parse(iniStr[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue1 = float.Parse(iniStr[INI_ATTACK_1], CultureInfo.InvariantCulture);
        attackValue2 = float.Parse(iniStr[INI_ATTACK_2], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(iniStr[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        
        restRotateSpeed = float.Parse(iniStr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

        actionSpeedRate = float.Parse(iniStr[INI_ACTION_RATE], CultureInfo.InvariantCulture);
        // The starting speed is 0.8 times the rate; the HP thresholds later raise it to 1.0 and
        // 1.1 times.
        currentActionSpeed = 0.8f * actionSpeedRate;
 
        float pX = float.Parse(iniStr[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
        float pY = float.Parse(iniStr[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
        float pZ = float.Parse(iniStr[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(pX,pY,pZ);

        float pX2 = float.Parse(iniStr[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
        float pY2 = float.Parse(iniStr[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
        float pZ2 = float.Parse(iniStr[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec2 = new Vector3(pX2,pY2,pZ2);
        
        int bullet1Total = int.Parse(iniStr[INI_BULLET_1_TOTAL]);
        int bullet2Total = int.Parse(iniStr[INI_BULLET_2_TOTAL]);
        ownBulletIndexList1 = new List<int>();
        for(int index=0;index<bullet1Total;++index) {
            // Example: with bullet1Total 2 and bullet2Total 1, attack 1 names sit at positions 14
            // and 15 and the attack 2 name at 16.
            ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(iniStr[14+index]));
        }

        ownBulletIndexList2 = new List<int>();
        for(int index=0;index<bullet2Total;++index) {
            ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(iniStr[14+bullet1Total+index]));
        }


    }
}

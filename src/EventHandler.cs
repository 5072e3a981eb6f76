/*
 * Holds the game state for the scene. Assigning _CurrentState runs the matching handler. Awake
 * publishes the instance through a static field and attaches handlers to two of the GameState
 * delegates.
 */
using System;
using UnityEngine;


	public class EventHandler : MonoBehaviour
	{
		//void function no params || no return type...
	
		public delegate void GameState ();
	
		//delegate Function for execuate to do UI function...
		public GameState _GameStart;
		public GameState GamePlayStart;
		public GameState _GamePause;
		public GameState _GameResume;
		public GameState _GameOver;
		public GameState _LevelComplete;
		public GameState _LevelNotComplete;
		public enum eGameState
		{
			None, Running,Pause, GameOver, LevelComplete, LevelNotComplete, Shop
		};

		private eGameState mCurrentState;
		/// <summary>
		/// The setter stores the value first, so the handlers read the new state. None, Shop and
		/// GameOver run nothing.
		/// </summary>
		public eGameState _CurrentState{
			
			get{ 
				return mCurrentState;
			}
			set{
				
				mCurrentState = value;
				switch(_CurrentState)
				{
				case eGameState.None:
					
					break;
				case eGameState.Running:
					Running();
					break;
				case eGameState.Pause:
					Pause();
					break;
				case eGameState.LevelComplete:
					LevelComplete();
					break;
				case eGameState.LevelNotComplete:
					LevelNotComplete();
					break;
				case eGameState.Shop:
					
					break;	
				}
				
			}
			
		}//end of currentstate...
		/// <summary>
		/// A private constructor only blocks new from other classes; Unity still creates the
		/// component.
		/// </summary>
		private EventHandler ()
		{
		}

		public static EventHandler _Instances;
		/// <summary>
		/// Runs before any Start, so other scripts can use _Instances from their own Start.
		/// Invoking GamePlayStart or _LevelComplete then calls the matching handler.
		/// </summary>
		private void Awake()
		{
			_Instances = this;
			GamePlayStart +=Running;
			_LevelComplete +=LevelComplete;
			
		}
		// Use this for initialization
		void Start () {
			
		}
		
	
	
		// Update is called once per frame
		void Update () {
			
		}
	
		void LevelComplete()
		{
			
		
		}
		
		void LevelNotComplete()
		{
	
		}
		
		void Pause()
		{
		
		}
		
		void Running() 
		{
		}
		
		void Resume()
		{
			
		}
		
		
		
		
	}

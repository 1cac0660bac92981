/*
 * A static event hub that keeps, per GameEventName, one list of parameterless handlers and one
 * list of handlers taking an object array. Add creates the dictionaries and lists lazily, and
 * GameEvent invokes both kinds for the event. Handlers whose target's ToString gives "null" are
 * skipped. They are pruned only when the outermost GameEvent call finishes.
 */
using System;
using System.Collections.Generic;

public class GameDispatcher{

	/// <summary>
	/// Nesting depth of GameEvent calls; a handler that raises another event makes it 2 or more.
	/// </summary>
	public static int stack = 0;

	public static Dictionary<GameEventName,List<Action>> emptyEvents;
	public static Dictionary<GameEventName,List<Action<object[]>>> argsEvents;



	public static void Add(GameEventName eName,Action proc){
		if(emptyEvents == null){
			emptyEvents = new Dictionary<GameEventName,List<Action>>();
		}
		if(!emptyEvents.ContainsKey(eName)){
			emptyEvents.Add(eName,new List<Action>());
		}

		// Nothing checks for duplicates, so adding the same handler twice makes it run twice per
		// event.
		emptyEvents[eName].Add(proc);

	}

	public static void Add(GameEventName eName,Action<object[]> proc){
		if(argsEvents == null){
			argsEvents = new Dictionary<GameEventName,List<Action<object[]>>>();
		}
		if(!argsEvents.ContainsKey(eName)){
			argsEvents.Add(eName,new List<Action<object[]>>());
		}
		
		argsEvents[eName].Add(proc);
	}

	/// <summary>
	/// Parameterless handlers all run before handlers that receive args, and they ignore args.
	/// </summary>
	public static void GameEvent(GameEventName eName, params object[] args){
		stack ++;
		if(emptyEvents != null && emptyEvents.ContainsKey(eName)){


			foreach(Action item in  emptyEvents[eName]){
				if(item.Target.ToString() != "null"){
					item();
				}
			
			}
		}

		if(argsEvents != null && argsEvents.ContainsKey(eName)){
			foreach(Action<object[]> item in  argsEvents[eName]){
				if(item.Target.ToString() != "null"){
					item(args);
				}
				
			}
		}



		stack --;
		// Removal waits until depth is back to 0 because RemoveAll on a list an outer call is
		// still enumerating with foreach would make that enumeration throw.
		if(stack == 0){
			if(emptyEvents != null){
				foreach(List<Action> handlers in emptyEvents.Values){
					handlers.RemoveAll(delegate(Action handler) {return handler.Target.ToString() == "null";});
				}
			}

			if(argsEvents != null){
				foreach(List<Action<object[]>> handlers in argsEvents.Values){
					handlers.RemoveAll(delegate(Action<object[]> handler) {return handler.Target.ToString() == "null";});
				}
			}
		}
	}
}

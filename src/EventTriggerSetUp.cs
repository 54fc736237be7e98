/*
 * Wires four on-screen UI graphics to press-and-release driving controls for the car the player
 * picked. Start first finds the car object from the saved "MyCar" choice. Each InitEventsSystem
 * method then adds a PointerDown and a PointerUp entry to one graphic's EventTrigger. Those
 * entries call the pointerClick methods, which fetch the car's CarDriver on every event and call
 * one touchDown or touchUp method. The car must be found in Start before any button is pressed,
 * because every callback reads go.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventTriggerSetUp : MonoBehaviour 
{
	#region Member Fields

	/// <summary>
	/// Forward button, wired to touchDownForword and touchUpForword; it must be assigned, because
	/// InitEventsSystem reads its gameObject in Start.
	/// </summary>
	public Graphic UI_Element;
	/// <summary>
	/// Back button, wired to touchDownBack and touchUpBack by InitEventsSystem1.
	/// </summary>
	public Graphic UI_Element1;
	/// <summary>
	/// Left button, wired by InitEventsSystem2.
	/// </summary>
	public Graphic UI_Element2;
	/// <summary>
	/// Right button, wired by InitEventsSystem3.
	/// </summary>
	public Graphic UI_Element3;
	private EventTrigger eventTrigger;
	/// <summary>
	/// Car that receives the input. It is public, so it can be set in the Inspector, and Start
	/// leaves it unchanged when the saved choice is outside 0 to 6.
	/// </summary>
	public GameObject go ;
	#endregion

	#region MonoBehaviour Callbacks

	[SerializeField]
	void Start ()
	{
		// The saved choice maps to the scene object whose name is one higher, for example 2 finds
		// the object named "3". GetInt returns 0 for a key that was never saved, so the first car
		// is the default.
		int selectCar = PlayerPrefs.GetInt ("MyCar"); 
		if (selectCar == 0) {
			go=  GameObject.Find("1");;
			
		} else if (selectCar== 1) {
			go=  GameObject.Find("2");;
		}
		else if (selectCar  == 2) {
			go=  GameObject.Find("3");;
		}
		else if (selectCar  == 3) {
			go=  GameObject.Find("4");;
		}
		else if (selectCar == 4) {
			go=  GameObject.Find("5");;
		}
		else if (selectCar == 5) {
			go=  GameObject.Find("6");;
		}
		else if (selectCar  == 6) {
			go=  GameObject.Find("7");;
		}

		// Read from this object; the init methods look up their own triggers on the UI elements.
		eventTrigger = this.gameObject.GetComponent<EventTrigger>();

		// Each call only appends entries, so running these calls a second time would register
		// every handler twice.
		InitEventsSystem();
		InitEventsSystem1();
		InitEventsSystem2();
		InitEventsSystem3();



	}

	#endregion
	private void InitEventsSystem()
	{

		// Reuses an EventTrigger already on the graphic or adds one, so any entries set in the
		// Inspector stay next to the new ones.
		EventTrigger trigger = UI_Element.gameObject.GetComponent<EventTrigger>();
		if(trigger == null) 
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}
		
		// Makes sure Add below has a list to append to.
		if(trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}
		
		//Mouse Down approach
		EventTrigger.Entry entry = new EventTrigger.Entry();
		EventTrigger.TriggerEvent eventTrig = new EventTrigger.TriggerEvent();

		// The press entry calls touchDownForword, and the release entry added below calls
		// touchUpForword, so the car gets one call at the start of a touch and one at its end.
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickAcc);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		//Mouse up approach
		entry = new EventTrigger.Entry();
		eventTrig = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffAcc);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);


			
	}
	private void InitEventsSystem1()
	{
		
		// Same steps as InitEventsSystem, bound to the back pair.
		EventTrigger trigger = UI_Element1.gameObject.GetComponent<EventTrigger>();
		if(trigger == null) 
		{
			trigger = UI_Element1.gameObject.AddComponent<EventTrigger>();
		}
		
		if(trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}
		
		//Mouse Down approach
		EventTrigger.Entry entry = new EventTrigger.Entry();
		EventTrigger.TriggerEvent eventTrig = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickBrack);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		//Mouse up approach
		entry = new EventTrigger.Entry();
		eventTrig = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffBrack);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		
		
	}
	private void InitEventsSystem2()
	{
		
		// Same steps, bound to the left pair.
		EventTrigger trigger = UI_Element2.gameObject.GetComponent<EventTrigger>();
		if(trigger == null) 
		{
			trigger = UI_Element2.gameObject.AddComponent<EventTrigger>();
		}
		
		if(trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}
		
		//Mouse Down approach
		EventTrigger.Entry entry = new EventTrigger.Entry();
		EventTrigger.TriggerEvent eventTrig = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickLeft);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		//Mouse up approach
		entry = new EventTrigger.Entry();
		eventTrig = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffLeft);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		
		
	}
	private void InitEventsSystem3()
	{
		
		// Same steps, bound to the right pair.
		EventTrigger trigger = UI_Element3.gameObject.GetComponent<EventTrigger>();
		if(trigger == null) 
		{
			trigger = UI_Element3.gameObject.AddComponent<EventTrigger>();
		}
		
		if(trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}
		
		//Mouse Down approach
		EventTrigger.Entry entry = new EventTrigger.Entry();
		EventTrigger.TriggerEvent eventTrig = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickRight);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);
		
		//Mouse up approach
		entry = new EventTrigger.Entry();
		eventTrig = new EventTrigger.TriggerEvent();
		callback = new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffRight);
		eventTrig.AddListener(callback);
		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = eventTrig;
		trigger.triggers.Add(entry);


		
		
	}
	// call back listener
	public void pointerClickBrack(BaseEventData eventData){
		// The CarDriver is looked up on every event, not cached, so go must carry that component
		// whenever a button is touched.
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchDownBack();

	}
	public void pointerClickOffBrack(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchUpBack();
	}
	public void pointerClickAcc(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();

		car.touchDownForword();

	}
	public void pointerClickOffAcc(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchUpForword();
	}

	public void pointerClickLeft(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchDownLeft();
		
	}
	public void pointerClickOffLeft(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchUpLeft();
	}
	public void pointerClickRight(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchDownRight();
		
	}
	public void pointerClickOffRight(BaseEventData eventData){
		CarDriver car = go.GetComponent<CarDriver>();
		car.touchUpRight();
	}
}

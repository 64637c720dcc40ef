/*
 * Plays a scripted demonstration of the sensor user interface: a hand pointer object is animated
 * over the screen and, at the right moments, calls the same methods a real click would. PlayAction
 * resets the parameters to factory defaults and then schedules every step at once, in the frame it
 * is called, as iTween tweens whose start delays grow through the shared DelayTimer field.
 * MoveHandTo, HandDown, HandUp, MoveObjectTo and ShowSetpointLines each read that field and push
 * it forward, so the order of calls is the order of playback. Button presses, hand frame changes,
 * the fade and the final unlock run later as iTween onStart callbacks, sent by method name to the
 * tweened object. TutorialPageNumber chooses the page sequence, and conditions such as the
 * connection state and the toggle states are read while scheduling, not when the steps play.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// iTween sends each onStart callback by name to the object being tweened, and every tween here
/// that carries a callback targets thisObject, so PressButton, FadeOut, SetPlayActionActive and the
/// ImageSwitch methods run only if this component sits on thisObject.
/// </summary>
public class PlayActions : MonoBehaviour {

	/// <summary>
	/// The four frames of the hand pointer. Each ImageSwitch method hides one frame and shows its
	/// neighbour, going from 1 to 4 while pressing and back to 1 while releasing.
	/// </summary>
	public GameObject HandImg1;
	public GameObject HandImg2;
	public GameObject HandImg3;
	public GameObject HandImg4;
	/// <summary>
	/// The hand pointer: every positional tween except BlueObject's drag moves it, and every
	/// scheduled callback is attached to one of its tweens.
	/// </summary>
	public GameObject thisObject;
	/// <summary>
	/// Holds the PlayActionFadeInOut component. PlayAction sets its Running field to 1 at the
	/// start, and FadeOut sets it to 3 when the sequence ends.
	/// </summary>
	public GameObject FadeInOut;
	/// <summary>
	/// Selects which sequence PlayAction schedules. Only 7, 8, 36, 38, 41, 42, 43 and 44 have
	/// steps; any other value plays only the reset, the home move, the fade and the unlock.
	/// </summary>
	public int TutorialPageNumber;
	public GameObject MainScriptHolder;
	public GameObject SensorScriptHolder;
	public GameObject FactoryReset;
	public GameObject SchematicsController;
	/// <summary>
	/// SetPlayActionActive activates this object for the whole playback, and the callback scheduled
	/// at the end of PlayAction deactivates it.
	/// </summary>
	public GameObject UserBlockingObject;
	/// <summary>
	/// True from the start of PlayAction until its last scheduled callback fires. It is only set
	/// through SetPlayActionActive.
	/// </summary>
	public bool PlayActionActive = false;

	/// <summary>
	/// Its scaleFactor turns the fixed coordinates written in this class into positions: home at
	/// (960, 40) with scaleFactor 0.5 becomes (480, 20). Callers of MoveObjectTo divide by it to
	/// turn a current position back into those units.
	/// </summary>
	public Canvas canvas;
	public GameObject CanvasParameters;

	//Buttons, processdata and more
	public GameObject ButtonController;
	public GameObject ButtonIOLink;
	public GameObject ButtonSensorParameters;
	public GameObject ProcessData;
	public GameObject ProcessDataBit0;
	public GameObject ProcessDataByte2;
	public GameObject ProcessDataByte4;
	public GameObject ProcessDataScript;
	public GameObject ProcessDataParameters;
	public GameObject BlueObject;

	//Panel Parameters
	public GameObject PanelParms;
	/// <summary>
	/// PressButton sets these dropdown values directly. In Unity, assigning Dropdown.value raises
	/// onValueChanged when the value changes, just as a user's selection would.
	/// </summary>
	public Dropdown ParamterSO1;
	public Dropdown ParameterRemote;
	public Dropdown ParameterSSC1Mode;
	public Dropdown ParameterOutput2;
	/// <summary>
	/// The setpoint line toggles. ShowSetpointLines compares them with the wanted states and
	/// PressButton flips them; setting Toggle.isOn also raises onValueChanged.
	/// </summary>
	public Toggle SSC1SP1;
	public Toggle SSC1SP2;
	public Toggle SSC2SP1;
	public Toggle SSC2SP2;

	//Canvas Settings
	public GameObject CanvasSettings;
	public GameObject TrimmerButton;
	/// <summary>
	/// Only its activeSelf is read, on page 36, to decide whether the click that opens the trimmer
	/// must be scheduled.
	/// </summary>
	public GameObject TrimmerButtonLeft;

	public GameObject PointingArrow;
	public GameObject PlayActionButtonText;

	/// <summary>
	/// Start delay in seconds for the next tween, counted from the PlayAction call because all
	/// tweens are created during that one call. Every helper uses it for its own tweens and then
	/// adds the time its step takes.
	/// </summary>
	float DelayTimer = 0;

	//DEBUG is is a Debug Test Text
	public GameObject DebugText;
	
	/// <summary>
	/// Schedules the whole demonstration and returns at once; nothing visible happens until the
	/// tweens begin. Calling it again during a playback resets DelayTimer and adds a second set of
	/// tweens alongside the first.
	/// </summary>
	public void PlayAction () 
	{
		//Reset the Sensor Parmaters to the default factory settings
		FactoryReset.GetComponent<FactoryReset> ().ResetParametersToFactoryDefault ();

		//activate playaction active so to avoid overlaps
		SetPlayActionActive (true);

		//move to home position
		iTween.MoveTo (thisObject, iTween.Hash(
			"time", 0.1,
			"delay", 0,
			"onStart", "PushButtons",
			"onStartParams", "Home"
		));
		// Reset after the home tween above so that each call schedules from time zero, even if an
		// earlier playback left a large value.
		DelayTimer = 0;
		// A 0.01 second move to the home point, which adds only 0.01 to DelayTimer.
		MoveHandTo ("Home", 0.01f);

		//start fade in / out as it is mostly used in nearly 80% of the tutorial pages
		FadeInOut.GetComponent<PlayActionFadeInOut>().Running=1;

		// One second of pause after the home move, so the first page step starts at 1.01 seconds.
		DelayTimer = DelayTimer+1;


		//PAGE - Process Data --> ONLY CHANGE BIT
		if (TutorialPageNumber == 7) {

			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				// This press is a 0.1 second tween with no target position whose onStart calls
				// PressButton with the given name at that delay. Traced from delay d: the hand
				// moves from d to d+1, HandDown swaps frames at d+1.1, d+1.2 and d+1.3, this press
				// fires at d+1.4, HandUp swaps back from d+1.5 to d+1.7, and DelayTimer ends at
				// d+1.8.
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}

			//move your hand over to the ProcessData buttons
			MoveHandTo ("ProcessData", 1  );
			// An extra second with the hand resting over the process data area before it moves on
			// to byte 2.
			DelayTimer=DelayTimer+1;
			MoveHandTo ("Byte2", 1  );
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Byte2"));
			HandUp ();


			// Dividing BlueObject's position by scaleFactor expresses it in the class's fixed
			// units. MoveObjectTo multiplies it back, so the hand first goes to where the object
			// is now and then drags both to (850, 420).
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 850, 420);
			DelayTimer ++;
			// Continues the drag from (850, 420), where the previous call left the object, to
			// (850, 150). Each MoveObjectTo call takes 4.8 seconds, and one more second separates
			// the two.
			MoveObjectTo (850, 420, 850, 150);


		}
		//END PAGE
		
		//PAGE - Process Data --> CHANGE BIT
		if (TutorialPageNumber == 8) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}
			
			//move your hand over to the ProcessData buttons
			MoveHandTo ("Byte4", 1  );
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Byte4"));
			HandUp ();


			// Hovers over bit 0 of the process data display, 80 reference units below its
			// transform. Only a one-second move is scheduled here, with no press.
			MoveHandTo ("Bit0", 1);
			DelayTimer++;
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 850, 420);
			DelayTimer++;
			MoveObjectTo (850, 420, 850, 150);

			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Process Data Parameters
			DelayTimer++;
			MoveHandTo ("ProcessDataParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ProcessDataParameters"));
			HandUp ();
			//special PO Parameter
			MoveHandTo ("ParameterSO1Change", 1);
			// ParameterSO1Change flips the dropdown between 0 and 1 when it fires. The result
			// therefore depends on the dropdown's value at that moment, after the factory reset at
			// the top of PlayAction.
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSO1Change"));
			HandUp ();

			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();

			MoveHandTo ("Bit0", 1);
			DelayTimer++;
			// Drags the object back to (850, 420) and then to (850, 150) again. The fixed From
			// points equal the places where each earlier drag ended, rather than the object's live
			// position.
			MoveObjectTo (850, 150, 850, 420);
			DelayTimer++;
			MoveObjectTo (850, 420, 850, 150);
		}
		//END PAGE



		//PAGE - Trimmer --> change Setpoint with trimmer
		if (TutorialPageNumber == 36) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}


			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();

			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_1"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
			HandUp ();
			
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();

			// Makes sure only the first setpoint line toggle is on. If all four already match,
			// nothing is scheduled and no delay is added.
			ShowSetpointLines(true, false, false, false);


			//click the trimmer
			if(!TrimmerButtonLeft.activeSelf)
			{
				// Scheduled only when the left trimmer button is hidden at the moment PlayAction
				// runs; its state is not read again when the steps play.
				MoveHandTo ("TrimmerOpen", 1);
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "OpenTrimmer"));
				HandUp ();
			}

			MoveHandTo ("TrimmerLeft", 0.5f);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TrimmerLeftDown"));
			// TrimmerLeftDown starts the trimmer turning. These two seconds plus HandUp's 0.4 put
			// TrimmerLeftUp 2.4 seconds later, so the trimmer keeps turning for that long.
			DelayTimer=DelayTimer+2;
			HandUp ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TrimmerLeftUp"));
		
		}
		//END PAGE



		//PAGE - Learning Values --> TeachIn Menu
		if (TutorialPageNumber == 38) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}
			
			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();
			//special Remote For Parameter
			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_2"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode to window mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
			HandUp ();
			//choose Output 2 Parameters
			DelayTimer++;
			MoveHandTo ("Output2Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Output2Parameters"));
			HandUp ();
			//change Output 2 Parameter
			MoveHandTo ("ParameterOutput2Change", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterOutput2Change_6"));
			HandUp ();
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();
			//show setting 11
			ShowSetpointLines(true, false, false, false);

			//Move X to 1250
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 1250, 420);

			// The teach-in button is a fixed point in MoveHandTo, (1725, 980) in reference units,
			// not a live button position.
			MoveHandTo ("TeachInButton", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TeachInButtonDown"));
			// Holds the teach-in button for 4.4 seconds. TeachInButtonDown fires at the press,
			// four seconds are added, and HandUp's 0.4 places TeachInButtonUp at the new
			// DelayTimer.
			DelayTimer=DelayTimer+4;
			HandUp ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TeachInButtonUp"));

		}
		//END PAGE

		//PAGE - Single Value TeachIn
		if (TutorialPageNumber == 41) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}

			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();
			//special Remote For Parameter
			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode to window mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
			HandUp ();
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();
			//show setting 11
			ShowSetpointLines(true, false, false, false);

			//Move X to 1250
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 1250, 420);

			// Btn65 to Btn70 are fixed points in MoveHandTo. PressButton maps their presses to the
			// single value and two value teach calls of SensorTeach.
			MoveHandTo ("Btn65", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn65"));
			HandUp ();
		}
		//END PAGE

		//PAGE - Two Value TeachIn
		if (TutorialPageNumber == 42) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}
			
			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();
			//special Remote For Parameter
			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode to window mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
			HandUp ();
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();
			//show setting 11
			ShowSetpointLines(true, false, false, false);

			//Move X to 1250
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 1250, 420);
			MoveHandTo ("Btn67", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn67"));
			HandUp ();

			// Only the hand goes to (1250, 450). BlueObject's own tween starts from wherever the
			// object is, here (1250, 420) after the previous call, and ends at (950, 420).
			MoveObjectTo (1250, 450, 950, 420);

			MoveHandTo ("Btn68", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn68"));
			HandUp ();
		}
		//END PAGE

		//PAGE - Single Teachin --> IU-2024 Version
		if (TutorialPageNumber == 43) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}
			
			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();
			//special Remote For Parameter
			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_2"));
			HandUp ();
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();
			//show setting 11
			ShowSetpointLines(true, true, false, false);

			//Move X to 1250
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 1250, 420);
			MoveHandTo ("Btn65", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn65"));
			HandUp ();

			MoveObjectTo (1250, 450, 950, 420);

			MoveHandTo ("Btn66", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn66"));
			HandUp ();
		}
		//END PAGE

		//PAGE - Two Point Teachin --> IU-2024 Version
		if (TutorialPageNumber == 44) {
			
			//if IOLink is not connected, then do so
			if(!SensorScriptHolder.GetComponent<SensorMainScript> ().IsConnectedToMaster)
			{
				//move hand to Connect to IOLInk
				MoveHandTo ("ConnectToIOLinkButton", 1  );
				HandDown ();
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
				HandUp ();
				
			}
			
			//open Sensor Parameters
			MoveHandTo ("SensorParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
			HandUp ();
			//choose Specific Parameters
			MoveHandTo ("SpecificParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
			HandUp ();
			//special Remote For Parameter
			MoveHandTo ("ParameterRemoteChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
			HandUp ();
			//choose Parameter of SSC1
			DelayTimer++;
			MoveHandTo ("SSC1Parameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
			HandUp ();
			//change SSC mode
			MoveHandTo ("ParameterSSC1ModeChange", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_3"));
			HandUp ();
			//close Sensor parameters
			DelayTimer++;
			MoveHandTo ("CloseParameters", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
			HandUp ();
			//show setting 11
			ShowSetpointLines(true, true, false, false);

			//Move X to 1700
			MoveObjectTo (BlueObject.transform.position.x/canvas.scaleFactor, BlueObject.transform.position.y/canvas.scaleFactor, 1700, 420);
			MoveHandTo ("Btn67", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn67"));
			HandUp ();
			// A drag separates each pair of teach presses, so the four teach points are taken with
			// the object at x 1700, 1500, 1200 and 1000.
			MoveObjectTo (1700, 450, 1500, 420);
			MoveHandTo ("Btn68", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn68"));
			HandUp ();
			MoveObjectTo (1500, 450, 1200, 420);
			MoveHandTo ("Btn69", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn69"));
			HandUp ();
			MoveObjectTo (1200, 450, 1000, 420);
			MoveHandTo ("Btn70", 1);
			HandDown ();
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn70"));
			HandUp ();
		}
		//END PAGE

		DelayTimer++;
		// Both closing callbacks share one delay, a second after the last step, so the fade out
		// and the unlock start together.
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "FadeOut"));
		// iTween passes false as the argument, which clears PlayActionActive, hides the blocking
		// object and restores the button text.
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "SetPlayActionActive", "onStartParams", false));

	} // END OF Play Action

	//===================================================================================================
	//===========================                   FUNCTIONS                     =======================
	//===================================================================================================

	private void MoveObjectTo(float FromXpos, float FromYpos, float xpos, float ypos)
	{
		// Drag step in fixed units: the hand moves to the From point over one second and presses.
		// The hand and BlueObject then move together to the target over two seconds, and the hand
		// releases after one more second. DelayTimer grows by 1 + 0.4 + 3 + 0.4 = 4.8 seconds.
		iTween.MoveTo(thisObject, iTween.Hash
		           (
					"x",FromXpos*canvas.scaleFactor,
					"y",FromYpos*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",1,
					"delay",DelayTimer
		));
		// Waits out the one-second approach so the press frames start as the hand arrives.
		DelayTimer++;
		HandDown ();

		iTween.MoveTo(thisObject, iTween.Hash
		           (
					"x",xpos*canvas.scaleFactor,
					"y",ypos*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",2,
					"delay",DelayTimer
		));
		// Uses the same target, timing and easing as the hand tween above, so the object stays
		// under the pointer while it is dragged.
		iTween.MoveTo(BlueObject, iTween.Hash
		              (
			"x",xpos*canvas.scaleFactor,
			"y",ypos*canvas.scaleFactor,
			"easeType","easeInOutSine",
			"loopType","none",
			"time",2,
			"delay",DelayTimer
		));
		// Two seconds of drag plus one second of rest before the release frames.
		DelayTimer=DelayTimer+3;
		HandUp ();
	}

	/// <summary>
	/// Looks the target up by name. Named buttons are read at their current world position when
	/// PlayAction runs; the other targets are fixed coordinates multiplied by scaleFactor. No
	/// string matches two branches, so at most one tween is made. An unknown name makes none but
	/// still adds Speed to DelayTimer, which acts as a plain wait.
	/// </summary>
	private void MoveHandTo(string WhereTo, float Speed)
	{
		//CLICK SPECIFIC BUTTONS
		if(WhereTo == "SensorParameters")
		{
			// Button positions are read now, at scheduling time, so a button that moves during
			// playback is not followed.
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ButtonSensorParameters.transform.position.x,
				"y",ButtonSensorParameters.transform.position.y,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK CONNECT TO IOLINK BUTTON
		if(WhereTo == "ConnectToIOLinkButton")
		{

			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ButtonIOLink.transform.position.x,
				"y",ButtonIOLink.transform.position.y,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK PROCESS DATA BYTE BREAK
		if(WhereTo == "ProcessData")
		{
			
			// Aims 150 reference units below the ProcessData object's pivot, scaled the same way
			// as the fixed points.
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ProcessData.transform.position.x,
				"y",ProcessData.transform.position.y-150*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK PROCESS DATA PARAMETERS
		if(WhereTo == "ProcessDataParameters")
		{
			// Fixed points use the same reference units as the other coordinates and are scaled.
			// For example, (140, 100) with scaleFactor 1.5 gives (210, 150).
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",140*canvas.scaleFactor,
				"y",100*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK SPECIFIC PARAMETERS
		if(WhereTo == "SpecificParameters")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",140*canvas.scaleFactor,
				"y",400*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "ParameterSO1Change")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",900*canvas.scaleFactor,
				"y",820*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "ParameterRemoteChange")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",1200*canvas.scaleFactor,
				"y",820*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "SSC1Parameters")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",440*canvas.scaleFactor,
				"y",400*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "ParameterSSC1ModeChange")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",500*canvas.scaleFactor,
				"y",700*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "ParameterOutput2Change")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",1300*canvas.scaleFactor,
				"y",780*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Output2Parameters")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",1700*canvas.scaleFactor,
				"y",100*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "CloseParameters")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",1860*canvas.scaleFactor,
				"y",1020*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "TeachInButton")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",1725*canvas.scaleFactor,
				"y",980*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn65")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",300*canvas.scaleFactor,
				"y",320*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn66")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",300*canvas.scaleFactor,
				"y",240*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn67")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",600*canvas.scaleFactor,
				"y",320*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn68")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",600*canvas.scaleFactor,
				"y",240*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn69")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",600*canvas.scaleFactor,
				"y",160*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		if(WhereTo == "Btn70")
		{
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",600*canvas.scaleFactor,
				"y",80*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK BYTE BIT 0 ON PROCESS DATA
		if(WhereTo == "Bit0")
		{
			
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ProcessDataBit0.transform.position.x,
				"y",ProcessDataBit0.transform.position.y-80*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK BYTE SEONCD ON PROCESS DATA
		if(WhereTo == "Byte2")
		{
			
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ProcessDataByte2.transform.position.x,
				"y",ProcessDataByte2.transform.position.y,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK BYTE FOURTH ON PROCESS DATA
		if(WhereTo == "Byte4")
		{
			
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",ProcessDataByte4.transform.position.x,
				"y",ProcessDataByte4.transform.position.y,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK THE TRIMMER
		if(WhereTo == "TrimmerOpen")
		{
			
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",250*canvas.scaleFactor,
				"y",130*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		
		//CLICK THE TRIMMER
		if(WhereTo == "TrimmerLeft")
		{
			
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",150*canvas.scaleFactor,
				"y",170*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}
		

		//MOVE HAND BACK HOME
		if(WhereTo == "Home")
		{
			
			// Home is (960, 40) in reference units. PlayAction moves the hand there in 0.01
			// seconds before the page sequence starts.
			iTween.MoveTo(thisObject, iTween.Hash
			              (
				"x",960*canvas.scaleFactor,
				"y",40*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",Speed,
				"delay",DelayTimer
			));
		}

		// Advancing by the move's duration makes the next step start exactly when this move ends.
		// With Speed 0.5 for TrimmerLeft, that step costs half a second.
		DelayTimer=DelayTimer+Speed;

	}

	//presses the buttons; only called during playaction
	private void PressButton(string WichButtonToPress)
	{
		//CLICK THE CONNECT BUTTON
		if(WichButtonToPress == "ConnectToIOLink")
		{
			// iTween calls this method at the scheduled moment with a name chosen in PlayAction or
			// ShowSetpointLines. Each branch does what the matching on-screen click would do, and
			// a name with no branch does nothing.
			MainScriptHolder.GetComponent<MainScript> ().ConnectToIOLinkMaster();
		}
		//CLICK BYTE 2 ON PROCESS DATA
		if(WichButtonToPress == "Byte2")
		{
			// Passes the field index, 2 here and 4 for Byte4, to the process data display.
			ProcessDataScript.GetComponent<IOLinkProcessData>().HexFieldClicked(2);
		}
		
		//CLICK BYTE 4 ON PROCESS DATA
		if(WichButtonToPress == "Byte4")
		{
			ProcessDataScript.GetComponent<IOLinkProcessData>().HexFieldClicked(4);
		}

		//CLICK SENSOR PARAMETERS BUTTON IN THE RIGHT MENU
		if(WichButtonToPress == "SensorParameters")
		{
			CanvasParameters.GetComponent<InfoBoxShowHide>().ShowInfoBox();
		}

		//CLICK PROCESS DATA PARAMETERS FROM THE MENU
		if(WichButtonToPress == "ProcessDataParameters")
		{
			// ShowPanel indices used in this method: 12 for process data, 11 for specific, 0 for
			// SSC1 and 10 for output 2 parameters.
			PanelParms.GetComponent<SensorParametersController>().ShowPanel(12);
		}
		
		//CLICK SPECIFIC PARAMETERS FROM THE MENU
		if(WichButtonToPress == "SpecificParameters")
		{
			PanelParms.GetComponent<SensorParametersController>().ShowPanel(11);
		}
		
		//CLICK SSC1 PARAMETERS FROM THE MENU
		if(WichButtonToPress == "SSC1Parameters")
		{
			PanelParms.GetComponent<SensorParametersController>().ShowPanel(0);
		}
		
		if(WichButtonToPress == "ParameterSO1Change")
		{
			// Flips between the first two options. Any value other than 1, not only 0, becomes 1.
			if(ParamterSO1.value == 1)
			{
				ParamterSO1.value = 0;
			}else{
				ParamterSO1.value = 1;
			}
		}
		
		// The suffix of each name is the dropdown index it selects, so ParameterRemoteChange_2
		// selects option 2.
		if(WichButtonToPress == "ParameterRemoteChange_0")
		{
			ParameterRemote.value = 0;
		}
		if(WichButtonToPress == "ParameterRemoteChange_1")
		{
			ParameterRemote.value = 1;
		}
		if(WichButtonToPress == "ParameterRemoteChange_2")
		{
			ParameterRemote.value = 2;
		}

		if(WichButtonToPress == "ParameterSSC1ModeChange_1")
		{
			ParameterSSC1Mode.value = 1;
		}

		if(WichButtonToPress == "ParameterSSC1ModeChange_2")
		{
			ParameterSSC1Mode.value = 2;
		}

		if(WichButtonToPress == "ParameterSSC1ModeChange_3")
		{
			ParameterSSC1Mode.value = 3;
		}

		if(WichButtonToPress == "Output2Parameters")
		{
			PanelParms.GetComponent<SensorParametersController>().ShowPanel(10);
		}

		if(WichButtonToPress == "ParameterOutput2Change_6")
		{
			// Unity's Dropdown clamps its value to the option count, so a list with fewer than
			// seven options would select its last option instead.
			ParameterOutput2.value = 6;
		}

		if(WichButtonToPress == "CloseParameters")
		{
			CanvasParameters.GetComponent<InfoBoxShowHide>().HideInfoBox();
		}


		if(WichButtonToPress == "OpenSettings")
		{
			CanvasSettings.GetComponent<InfoBoxShowHide>().ShowInfoBox();
		}
		
		if(WichButtonToPress == "CloseSettings")
		{
			CanvasSettings.GetComponent<InfoBoxShowHide>().HideInfoBox();
		}

		if(WichButtonToPress == "SettingSSC1SP1")
		{
			// Flips the toggle, as one click would. ShowSetpointLines schedules this only for
			// toggles it found in the wrong state.
			if(SSC1SP1.isOn)
			{
				SSC1SP1.isOn = false;
			}else{
				SSC1SP1.isOn = true;
			}
		}

		if(WichButtonToPress == "SettingSSC1SP2")
		{
			if(SSC1SP2.isOn)
			{
				SSC1SP2.isOn = false;
			}else{
				SSC1SP2.isOn = true;
			}
		}

		if(WichButtonToPress == "SettingSSC2SP1")
		{
			if(SSC2SP1.isOn)
			{
				SSC2SP1.isOn = false;
			}else{
				SSC2SP1.isOn = true;
			}
		}

		if(WichButtonToPress == "SettingSSC2SP2")
		{
			if(SSC2SP2.isOn)
			{
				SSC2SP2.isOn = false;
			}else{
				SSC2SP2.isOn = true;
			}
		}


		if(WichButtonToPress == "OpenTrimmer")
		{
			// Serves as the click on the closed trimmer. Page 36 schedules it only when the left
			// button is hidden.
			TrimmerButton.GetComponent<GuiTrimmerAdjust>().ToggleButtonsVisibility();
		}


		if(WichButtonToPress == "TrimmerLeftDown")
		{
			// Direction false with IsRotating true starts a left turn, which continues until
			// TrimmerLeftUp clears IsRotating.
			TrimmerButton.GetComponent<GuiTrimmerAdjust>().RotatingDirection = false;
			TrimmerButton.GetComponent<GuiTrimmerAdjust>().IsRotating = true;
		}
		
		if(WichButtonToPress == "TrimmerLeftUp")
		{
			TrimmerButton.GetComponent<GuiTrimmerAdjust>().IsRotating = false;
		}

		if(WichButtonToPress == "TeachInButtonDown")
		{
			// Down and Up are separate callbacks, so the button counts as held for the time
			// between them: 4.4 seconds on page 38.
			SchematicsController.GetComponent<SchematicsController> ().ButtonHighPressed (true);
		}

		if(WichButtonToPress == "TeachInButtonUp")
		{
			SchematicsController.GetComponent<SchematicsController> ().ButtonHighPressed (false);
		}
		if(WichButtonToPress == "ClickBtn65")
		{
			// Btn65 and Btn66 run single value teaching for SP1 and SP2. Btn67 to Btn70 run the
			// two teach points of SP1 and then those of SP2.
			SensorScriptHolder.GetComponent<SensorTeach>().SP1SingleValueTeach();
		}
		if(WichButtonToPress == "ClickBtn66")
		{
			SensorScriptHolder.GetComponent<SensorTeach>().SP2SingleValueTeach();
		}
		if(WichButtonToPress == "ClickBtn67")
		{
			SensorScriptHolder.GetComponent<SensorTeach>().SP1TwoValueTeachTP1();
		}
		if(WichButtonToPress == "ClickBtn68")
		{
			SensorScriptHolder.GetComponent<SensorTeach>().SP1TwoValueTeachTP2();
		}
		if(WichButtonToPress == "ClickBtn69")
		{
			SensorScriptHolder.GetComponent<SensorTeach>().SP2TwoValueTeachTP1();
		}
		if(WichButtonToPress == "ClickBtn70")
		{
			SensorScriptHolder.GetComponent<SensorTeach>().SP2TwoValueTeachTP2();
		}

	}

	//set the play action active - when playaction is active this variable is true.
	private void SetPlayActionActive(bool SetStatus)
	{
		// Called directly at the start of PlayAction and as a delayed callback with false at its
		// end. The flag, the blocking object and the button label always change together.
		PlayActionActive = SetStatus;
		if (PlayActionActive) {
			UserBlockingObject.SetActive (true);
			PlayActionButtonText.GetComponent<Text>().text = "... PLAYING ...";
		} else {
			UserBlockingObject.SetActive (false);
			PlayActionButtonText.GetComponent<Text>().text = "PLAY ACTION";
		}
	}

	//moves the hand to click on a button
	private void HandDown()
	{
		//hand click down animation
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.1f, "onStart", "ImageSwitch1to2"));
		// The frame swaps come 0.1 seconds apart after the current DelayTimer, so the pointer
		// closes over 0.3 seconds. A press scheduled right after HandDown lands 0.1 seconds after
		// the last frame.
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.2f, "onStart", "ImageSwitch2to3"));
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.3f, "onStart", "ImageSwitch3to4"));
		
		DelayTimer=DelayTimer+0.4f; //add delay time +0.4 to the next animation starts at the right time
	}

	//moves the hand up from the click position
	private void HandUp()
	{
		//hand click up animation
		
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.1f, "onStart", "ImageSwitch4to3"));
		// Mirrors HandDown, opening the hand from frame 4 back to frame 1 in three 0.1-second
		// steps.
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.2f, "onStart", "ImageSwitch3to2"));
		iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer+0.3f, "onStart", "ImageSwitch2to1"));
		
		DelayTimer=DelayTimer+0.4f; //add delay time +0.4 to the next animation starts at the right time
	}

	//clicks the button automatically
	private void HandClick()
	{
		// A full click at the hand's current place, 0.8 seconds long, with no press callback
		// between the two halves.
		HandDown();
		HandUp ();
	}

	private void ImageSwitch1to2()
	{
		// Each switch changes only two frames rather than setting all four, so the frames stay
		// consistent only if press and release steps alternate in order.
		HandImg1.SetActive(false);
		HandImg2.SetActive(true);
	}

	private void ImageSwitch2to3()
	{
		HandImg2.SetActive(false);
		HandImg3.SetActive(true);
	}

	private void ImageSwitch3to4()
	{
		HandImg3.SetActive(false);
		HandImg4.SetActive(true);
	}

	private void ImageSwitch4to3()
	{
		HandImg4.SetActive(false);
		HandImg3.SetActive(true);
	}
	
	private void ImageSwitch3to2()
	{
		HandImg3.SetActive(false);
		HandImg2.SetActive(true);
	}
	
	private void ImageSwitch2to1()
	{
		HandImg2.SetActive(false);
		HandImg1.SetActive(true);
	}

	private void FadeOut()
	{
		// Called when the sequence ends. This class sets Running to 3 here and to 1 at the start.
		FadeInOut.GetComponent<PlayActionFadeInOut>().Running=3;
	}

	private void ShowHideArrow(string WhatToDo)
	{
		// Accepts only ShowArrow and HideArrow; any other string leaves the arrow as it is.
		if (WhatToDo == "ShowArrow")
		{
			PointingArrow.SetActive(true);
		}
		
		if (WhatToDo == "HideArrow")
		{
			PointingArrow.SetActive(false);
		}
	}



	/// <summary>
	/// Brings the four setpoint line toggles to the wanted states by scheduling clicks in the
	/// settings panel. The toggles are read now, while scheduling, so each mismatched one gets
	/// exactly one click.
	/// </summary>
	private void ShowSetpointLines(bool SSC1_SP1, bool SSC1_SP2, bool SSC2_SP1, bool SSC2_SP2)
	{

		// When all four toggles already match, nothing is scheduled and DelayTimer is unchanged.
		if((SSC1SP1.isOn != SSC1_SP1)||(SSC1SP2.isOn != SSC1_SP2)||(SSC2SP1.isOn != SSC2_SP1)||(SSC2SP2.isOn != SSC2_SP2))
		{
			// Opening the panel takes 1 + 0.4 + 0.4 = 1.8 seconds: a one-second move, the press
			// frames, the OpenSettings press and the release frames.
			iTween.MoveTo (thisObject, iTween.Hash(
				"x",1700*canvas.scaleFactor,
				"y",50*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",1,
				"delay",DelayTimer
			));
			DelayTimer++;
			HandDown ();

			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "OpenSettings"));
			HandUp ();

			// Each mismatched toggle adds 2.3 seconds: a one-second move, 0.4 for the press, 0.4
			// for the release and 0.5 of rest. The toggles sit in a column at x 1000, 100 units
			// apart, from y 750 down to y 450.
			if(SSC1SP1.isOn != SSC1_SP1)
			{
				iTween.MoveTo (thisObject, iTween.Hash(
					"x",1000*canvas.scaleFactor,
					"y",750*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",1,
					"delay",DelayTimer
				));
				DelayTimer++;
				HandDown ();
				
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC1SP1"));
				HandUp ();
				// Half a second of rest so the change is visible before the hand moves on.
				DelayTimer = DelayTimer+0.5f;
			}

			if(SSC1SP2.isOn != SSC1_SP2)
			{
				iTween.MoveTo (thisObject, iTween.Hash(
					"x",1000*canvas.scaleFactor,
					"y",650*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",1,
					"delay",DelayTimer
				));
				DelayTimer++;
				HandDown ();
				
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC1SP2"));
				HandUp ();
				DelayTimer = DelayTimer+0.5f;
			}
			

			if(SSC2SP1.isOn != SSC2_SP1)
			{
				iTween.MoveTo (thisObject, iTween.Hash(
					"x",1000*canvas.scaleFactor,
					"y",550*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",1,
					"delay",DelayTimer
				));
				DelayTimer++;
				HandDown ();
				
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC2SP1"));
				HandUp ();
				DelayTimer = DelayTimer+0.5f;
			}

			if(SSC2SP2.isOn != SSC2_SP2)
			{
				iTween.MoveTo (thisObject, iTween.Hash(
					"x",1000*canvas.scaleFactor,
					"y",450*canvas.scaleFactor,
					"easeType","easeInOutSine",
					"loopType","none",
					"time",1,
					"delay",DelayTimer
				));
				DelayTimer++;
				HandDown ();
				
				iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC2SP2"));
				HandUp ();
				DelayTimer = DelayTimer+0.5f;
			}

			// Closing mirrors opening at (1500, 850) and adds another 1.8 seconds. With one
			// mismatched toggle, the whole call adds 1.8 + 2.3 + 1.8 = 5.9 seconds.
			iTween.MoveTo (thisObject, iTween.Hash(
				"x",1500*canvas.scaleFactor,
				"y",850*canvas.scaleFactor,
				"easeType","easeInOutSine",
				"loopType","none",
				"time",1,
				"delay",DelayTimer
			));
			DelayTimer++;
			HandDown ();
			
			iTween.MoveTo (thisObject, iTween.Hash("time", 0.1, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseSettings"));
			HandUp ();
		}
	}
}

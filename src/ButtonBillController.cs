/*
 * Drives one bill button: Awake caches its Button and the ParticleSystem on the child named
 * BillParticles, Start hooks up the click, and Init, which needs Awake to have run, sets the
 * sibling position and the index that the click event reports.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonBillController : MonoBehaviour {

	#region Private Fields

	GameObject _myGO;
	Transform _myTransform;
	Button _myButtonBill;
	ParticleSystem _myParticles;
	int _myIndex;

	#endregion


	#region MonoBehaviour Methods

	void Awake () {

		_myGO = this.gameObject;
		_myTransform = this.transform;
		_myButtonBill = _myTransform.GetComponent<Button>();
		_myParticles = _myTransform.Find("BillParticles").GetComponent<ParticleSystem>();

	}

	void Start () {

		_myButtonBill.onClick.AddListener(() => {OnBillPressed();} );

	}
	
	#endregion


	public delegate void SendingBill (int index);
	public event SendingBill onSendingBill;

	public void Init(int index) {
		_myTransform.SetSiblingIndex(index);
		_myIndex = index;
	}


	#region Private Methods

	void OnBillPressed() {
		_myParticles.Play();
		// Moves the bill to the first sibling slot, but the event still sends the index given to
		// Init rather than this new position.
		_myTransform.SetAsFirstSibling();
		if (onSendingBill != null)
			onSendingBill(_myIndex);
	}

	#endregion

}

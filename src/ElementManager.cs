using System;

using UnityEngine;

/// <summary>
/// Fixed-size slot pool of top-level elements; empty slots are null and get reused before the array
/// grows.
/// </summary>
public class ElementManager {
	private Element[] _elements;
	private string _id;
	private GameObject _container;
	private Transform _containerTransform;
	private int _defaultLayer;

	public ElementManager( string pId, int pDefaultLayer = 0 ) {
		_id = pId;
		_container = new GameObject("ElementManager " + _id);
		_container.layer = pDefaultLayer;
		_containerTransform = _container.transform;
		_defaultLayer = pDefaultLayer;
		_elements = new Element[50]; // amount of elements
	}

	public void dispose() {
		for(int i=0;i<_elements.Length;i++){
			if(_elements[i]==null)
				continue;

			// dispose element
			_elements[i].dispose();
		}

		_elements = null;

		UnityEngine.Object.Destroy(_container);
		_container = null;
		_containerTransform = null;

		_id = null;
	}

	public GameObject root {
		get { return _container;}
	}
	public Transform rootTransform {
		get { return _containerTransform;}
	}

	// UPDATE

	public void update( float dt ) {
		int i = _elements.Length;
		// Backward walk; deleted elements are disposed and their slot freed, the rest rendered
		// once per update.
		while(i-->0){
			if(_elements[i]==null)
				continue;

			// update element system
			_elements[i].update(dt);

			// remove element if delete flag is on
			if(_elements[i].doDelete){
				_elements[i].dispose();
				_elements[i] = null;
			} else {
				// render element
				_elements[i].render();
			}
		}
	}

	public T addElement <T> ( T pElement ) where T : Element {
		// get free index
		int i = _getFreeElementIndex();

		// array enlarge
		if(i>=_elements.Length){
			// Growth by 50 is enough because the free index is at most the current length.
			enlargeArrayTo(_elements.Length + 50);
		}

		_elements[i] = pElement;
		pElement.root.layer = _defaultLayer;

		pElement.root.transform.SetParent(_container.transform);

		// on first render set the position
		pElement.render();
		return pElement;
	}
	public T addElement <T> ( T pElement, Transform pParent ) where T : Element {
		// get free index
		int i = _getFreeElementIndex();

		// array enlarge
		if(i>=_elements.Length){
			enlargeArrayTo(_elements.Length + 50);
		}

		_elements[i] = pElement;
		pElement.root.layer = _defaultLayer;

		pElement.root.transform.SetParent(pParent);

		// on first render set the position
		pElement.render();
		return pElement;
	}

	public void enlargeArrayTo( int pMinAmount ) {
		// make multiples of 50
		pMinAmount = ((Mathf.FloorToInt(pMinAmount/50f)) + 1) * 50;

		// skip user is trying to shrink
		if(_elements.Length >= pMinAmount){
			return;
		}

		// create new temp array
		Element[] tempArray = _elements;

		// create new main sprite array
		_elements = new Element[pMinAmount];

		// copy all elements from previous array
		for(int i = 0; i < tempArray.Length; i++) {
			_elements[i] = tempArray[i];
		}
		tempArray = null;

		Debug.Log("[ElementManager] (_enlargeArray) Enlarged array to " + _elements.Length);
	}

	// GET FREE SPACE
	private int _getFreeElementIndex() {
		for(int i = 0; i < _elements.Length; i++) {
			if(_elements[i] == null) {
				return i;
			}
		}
		return _elements.Length;
	}

	public Element removeElement( Element pElement) {
		int i = _elements.Length;
		while(i-->0){
			if(_elements[i]==pElement){
				removeElementAt(i);
			}
		}

		return pElement;
	}

	/// <summary>
	/// Only frees the slot; the element is neither disposed nor detached from its parent transform.
	/// </summary>
	public Element removeElementAt( int pIndex ) {
		Element thisElement = _elements[pIndex];
		_elements[pIndex] = null;
		return thisElement;
	}

}

/*
 * Drives level-grid paging. Awake sizes the UISlider steps to the LevelGrid child count and hides
 * both arrows. Update shows arrows by slider position, and the tap handlers centre the grid on the
 * neighbouring page.
 */
using UnityEngine;

[System.Serializable]
public class Pager : MonoBehaviour {

	public GameObject slider;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public float sliderSteps; 
		
	public virtual void Awake(){
		
		sliderSteps = GameObject.Find("LevelGrid").transform.childCount;
		
		slider = transform.FindChild("pageSlider").gameObject;
		(slider.GetComponent(typeof(UISlider)) as UISlider).numberOfSteps = (int)sliderSteps;
		
		leftArrow =  transform.FindChild("LArrowSprite").gameObject;
		rightArrow = transform.FindChild("RArrowSprite").gameObject;
		
		leftArrow.SetActive(false);
		rightArrow.SetActive(false);
		
	}
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
		
		// Slider value runs from 0 to 1: at 0 only the right arrow shows, at 1 only the left,
		// otherwise both; Btn_CloseTut, when present, is shown in every branch.
		if((slider.GetComponent(typeof(UISlider))as UISlider).value == 0 ){
			rightArrow.SetActive(true);
			leftArrow.SetActive(false);
			if(transform.FindChild("Btn_CloseTut")!=null)
				transform.FindChild("Btn_CloseTut").gameObject.SetActive(true);
			
		}else if((slider.GetComponent(typeof(UISlider))as UISlider).value == 1 ){
			rightArrow.SetActive(false);
			leftArrow.SetActive(true);
			if(transform.FindChild("Btn_CloseTut")!=null)
				transform.FindChild("Btn_CloseTut").gameObject.SetActive(true);
		}else{
			rightArrow.SetActive(true);
			leftArrow.SetActive(true);
			if(transform.FindChild("Btn_CloseTut")!=null)
				transform.FindChild("Btn_CloseTut").gameObject.SetActive(true);
		}
		
	}
	
	public virtual void  ScrollLeftTap (){
		
		var sliderValue = (slider.GetComponent(typeof(UISlider))as UISlider).value;
		// Lerp maps the value onto one below the current page; with 4 pages and value 1/3 (page
		// 1), the target is -1 + 3 × 1/3 = 0.
		var target = Mathf.Lerp(-1,sliderSteps-2,sliderValue);
		var levelGrid = GameObject.Find("LevelGrid");
		
		(levelGrid.GetComponent(typeof(UICenterOnChild))as UICenterOnChild).CenterOn(levelGrid.transform.GetChild((int)target).transform);
		
	}
	
	public virtual void  ScrollRightTap (){
		
		var sliderValue = (slider.GetComponent(typeof(UISlider))as UISlider).value;
		// Under the same mapping this gives one above the current page; with 4 pages and value
		// 1/3, the target is 1 + 3 × 1/3 = 2.
		var target = Mathf.Lerp(1,sliderSteps,sliderValue);
		var levelGrid = GameObject.Find("LevelGrid");
		
		(levelGrid.GetComponent(typeof(UICenterOnChild))as UICenterOnChild).CenterOn(levelGrid.transform.GetChild((int)target).transform);
		
	}
}

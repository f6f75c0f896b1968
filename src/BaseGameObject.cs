/*
 * Empty virtual lifecycle hooks for subclasses to override; ProcessKey reports a key as unhandled
 * by returning false unless overridden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Events;
using Core.Model;

public class BaseGameObject : MonoBehaviour
{
	
	protected virtual void Awake()
	{
		
	}

	protected virtual void Start()
	{
		
	}

	protected virtual void Update()
	{
		
	}

	public virtual bool ProcessKey(KeyCode key)
	{
		return false;
	}

}

/*
 * Keeps reusable pools of scene objects in three lists, keyed by the type codes 5, 4 and 2.
 * mPerformCache fills the pools ahead of play, one type per call. A spawn takes two calls. First,
 * mCreateAsset selects the list and either finds an inactive copy whose name matches the
 * definition or instantiates a new one, storing its position in pCurrent.pIndex. Then
 * mSetAssetProperties or mSetAssetDefaults places and activates that same entry, and
 * mGetAssetGameObject returns it. Because this selection lives in pCurrent, the calls for one
 * spawn must not be interleaved with those for another.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class clAssetManager : MonoBehaviour
{
//-----------------------------------------------------------------------------
	#region Types/Enums
	public struct stAsset
	{
		/// <summary>
		/// Cached references for each pooled instance; pColliders and pMeshes are its children
		/// named "Colliders" and "Meshes" (null when absent), and pScript is null when the object
		/// has no clMonoBase.
		/// </summary>
		public GameObject pGameObject;
		public Transform pTransform;
		public Transform pColliders;
		public Transform pMeshes;
		public clMonoBase pScript;
	}
	
	/// <summary>
	/// Selection shared between calls: the list, type code, definitions table and resource path
	/// chosen by mGetListByType, plus pIndex, the entry picked by the last lookup or add, or -1
	/// when none.
	/// </summary>
	public struct stCurrent
	{
		public int pIndex;
		public int pType;
		public string pAssetPath;
		public List<stAsset> pList;
		public clGameDefs.stAssetDef[] pTypesDef;
	}
	#endregion

//-----------------------------------------------------------------------------
	#region Constants
	private const bool	cCACHE_ASSETS			= true;
	/// <summary>
	/// Number of mPerformCache steps; the call that raises pCacheIndex to this value is the first
	/// to return true.
	/// </summary>
	private const int	cCACHE_ASSETS_TYPE_COUNT= 3;
	private const int	cASSETLIST_TYPE_COUNT	= 3;
	/// <summary>
	/// Values that pListIndex is compared with when choosing which list to scan for off-screen
	/// objects.
	/// </summary>
	private const int	cASSETLIST_ENEMIES		= 1;
	private const int	cASSETLIST_HAZARDS		= 2;
	private const int	cASSETLIST_ITEMS		= 3;
	public const int	cLOAD_ASSET_STEP_COUNT	= cASSETLIST_TYPE_COUNT;
	#endregion

//-----------------------------------------------------------------------------
	#region Variables
	private List<stAsset>		pEnemies		= new List<stAsset>();
	private List<stAsset>		pHazards		= new List<stAsset>();
	private List<stAsset>		pItems			= new List<stAsset>();
	private stCurrent			pCurrent;
	/// <summary>
	/// List the off-screen scan will look at next; it advances by one per scan and wraps to 0 after
	/// cASSETLIST_TYPE_COUNT - 1.
	/// </summary>
	private int					pListIndex;
	private int					pCacheIndex;
	#endregion

	#region private Methods
//-----------------------------------------------------------------------------
	
	private void mResetCurrent()
	{
		// A type of -1 matches no real type code, so the next mGetListByType always re-selects.
		pCurrent.pList			= null;
		pCurrent.pType			= -1;
		pCurrent.pTypesDef		= null;
		pCurrent.pAssetPath		= null;
		pCurrent.pIndex			= -1;
	}
//-----------------------------------------------------------------------------
	
	private void mGetListByType(int aType)
	{
		// Only switches when the type changes, so repeated calls for the same type keep
		// pCurrent.pIndex from the previous lookup.
		if(pCurrent.pType!=aType)
		{
			switch(aType)
			{
			// List for holding Enemies
			case	5:
					pCurrent.pList			= pEnemies;
					pCurrent.pType			= 5;
					pCurrent.pTypesDef		= clEnemyDefs.cTYPES_DEF;
					pCurrent.pAssetPath		= clEnemyDefs.cASSET_PATH;
					break;
			// List for holding Hazards
			case	4:
					pCurrent.pList			= pHazards;
					pCurrent.pType			= 4;
					pCurrent.pTypesDef		= clHazardDefs.cTYPES_DEF;
					pCurrent.pAssetPath		= clHazardDefs.cASSET_PATH;
					break;
			// List for holding Items
			case	2:
					pCurrent.pList			= pItems;
					pCurrent.pType			= 2;
					pCurrent.pTypesDef		= clItemDefs.cTYPES_DEF;
					pCurrent.pAssetPath		= clItemDefs.cASSET_PATH;
					break;
			// An unknown type code clears the selection, leaving pList null so the later steps do
			// nothing.
			default:
					mResetCurrent();
					break;
			}
		}
	}
//-----------------------------------------------------------------------------
	
	private void mAddAsset(int aType, int aID, ref GameObject aGameObject)
	{
		mGetListByType(aType);
	
		if(pCurrent.pList!=null)
		{
			stAsset asset	= new stAsset();
			asset.pGameObject	= aGameObject;
			asset.pTransform	= aGameObject.transform;
			// Transform.Find returns null when the named child is missing.
			asset.pColliders	= aGameObject.transform.Find("Colliders");
			asset.pMeshes		= aGameObject.transform.Find("Meshes");
			asset.pScript		= aGameObject.GetComponent<clMonoBase>();
		
			if(asset.pScript!=null)
			{
				asset.pScript.pType	= aType;
				asset.pScript.pID	= aID;
			}
			pCurrent.pList.Add(asset);
			// The new instance becomes the selected entry, so the property calls that follow act
			// on it.
			pCurrent.pIndex = pCurrent.pList.Count-1;
		}
	}
//-----------------------------------------------------------------------------

	#endregion

	#region Public Methods
//-----------------------------------------------------------------------------
	
	private void mCreateAssetCache(int aType, int aStartIdx, int aAssetCount, string aAssetPath, clGameDefs.stAssetDef[] aAssetDef, int aElementCount)
	{
		// Makes aElementCount copies of each definition from aStartIdx up to, but not including,
		// aAssetCount; for hazards, 4 copies of definitions 0 to 4 give 20 instances.
		for(int i=0; i<aElementCount; i++)
		{
			for(int j=aStartIdx; j<aAssetCount; j++)
			{
				string	path	= aAssetPath + aAssetDef[j].pAssetPath;
				GameObject	prefab	= GameObject.Instantiate(Resources.Load(path)) as GameObject;
				if(prefab!=null)
				{
					prefab.name					= aAssetDef[j].pName;
					// New instances are parked inactive at the origin under their type's folder,
					// where mGetAssetIndex will later find them as free.
					prefab.transform.parent		= clGameRefs.pPlayfield.mGetParentFolder(aType);
					prefab.transform.position	= new Vector3(0f, 0f, 0f);
					prefab.SetActive(false);
					
					mAddAsset(aType, aAssetDef[j].pID, ref prefab);
				}
			}
		}
	}
//-----------------------------------------------------------------------------
	
	public bool mPerformCache()
	{
		bool	result	= true;
		
		// Caches one type per call, so the loading is spread over several calls: enemies get 1
		// copy of definition 0, hazards 4 copies each of definitions 0 to 4, and items 5 copies of
		// definition 0.
		switch(pCacheIndex)
		{
		case	0:		mCreateAssetCache(5,	0, 1,	clEnemyDefs.cASSET_PATH,	clEnemyDefs.cTYPES_DEF,		1);
						break;
		case	1:		mCreateAssetCache(4,	0, 5,	clHazardDefs.cASSET_PATH,	clHazardDefs.cTYPES_DEF,	4);
						break;
		case	2:		mCreateAssetCache(2,	0, 1,	clItemDefs.cASSET_PATH,		clItemDefs.cTYPES_DEF,		5);
						break;
		}
		
		pCacheIndex++;
		
		// The first and second calls return false and the third returns true; later calls match no
		// case and keep returning true.
		result	= pCacheIndex>=cCACHE_ASSETS_TYPE_COUNT ? true : false;
		
		return result;
	}
	//.........................................................................
	
	private void mDisableAssetList()
	{
		List<stAsset>	list	= null;
		
		switch(pListIndex)
		{
		case	cASSETLIST_ENEMIES:	list	= pEnemies;
									break;
		case	cASSETLIST_HAZARDS:	list	= pHazards;
									break;
		case	cASSETLIST_ITEMS:	list	= pItems;
									break;
		}
		
		if(list!=null)
		{
			// Threshold is half the view height plus one, negated; for a view height of 10 it is
			// -6.
			float	checkY	= -(clGameRefs.pMainCamera.pScript.pViewSize.pHeight * 0.5f + 1f);
			for(int i=0, count=list.Count; i<count; i++)
			{
				if(list[i].pGameObject!=null)
				{
					if(list[i].pGameObject.activeSelf)
					{
						// Only active objects below that line are deactivated, which returns them
						// to the pool.
						if(list[i].pTransform.position.y < checkY)
						{
							list[i].pGameObject.SetActive(false);
						}
					}
				}
			}
		}
		
		// Cycles pListIndex through 0, 1 and 2, so each call scans at most one list.
		pListIndex	= pListIndex + 1 < cASSETLIST_TYPE_COUNT ? pListIndex + 1 : 0;
	}
	//.........................................................................
	
	private void mGetAssetIndex(int aType, int aID)
	{
		if(pCurrent.pList!=null)
		{
			for(int i=0, count=pCurrent.pList.Count; i<count; i++)
			{
				// A destroyed instance is only logged and skipped; it stays in the list.
				if(pCurrent.pList[i].pGameObject==null)
				{
					Debug.Log("Null: type: " + aType.ToString() + " id: " + aID.ToString() + " name: " + pCurrent.pTypesDef[aID].pName);
				}
				
				if(pCurrent.pList[i].pGameObject!=null)
				{
					if(!pCurrent.pList[i].pGameObject.activeSelf)
					{
						// Free entries are matched by the name set at instantiation, which is the
						// definition's pName, compared ordinally; the first inactive match wins.
						if(string.CompareOrdinal(pCurrent.pList[i].pTransform.name, pCurrent.pTypesDef[aID].pName)==0)
						{
							pCurrent.pIndex	= i;
							return;
						}
					}
				}
			}
		}
		
		// No list or no free match leaves -1, which tells mCreateAsset to instantiate a new copy.
		pCurrent.pIndex	= -1;
	}
	//.........................................................................

	private void mDisableAssetList(ref List<stAsset> aList)
	{
		for(int i=0; i<aList.Count; i++)
		{
			// Deactivates every pooled instance regardless of its position.
			aList[i].pGameObject.SetActive(false);
		}
	}
//-----------------------------------------------------------------------------
	
	public void mReset()
	{
		// Clearing the selection first forces the next mCreateAsset to re-select its list.
		mResetCurrent();
	
		mDisableAssetList(ref pEnemies);
		mDisableAssetList(ref pHazards);
		mDisableAssetList(ref pItems);
	}
//-----------------------------------------------------------------------------
	
	public void mCreateAsset(int aType, int aID)
	{
		mGetListByType(aType);
		// The lookup searches the list selected on the line above.
		mGetAssetIndex(aType, aID);
		
		if(pCurrent.pList!=null)
		{
			if(pCurrent.pIndex > -1)
			{
				int	index	= pCurrent.pIndex;
				// A reused instance is moved to the origin and kept inactive until a property or
				// defaults call activates it.
				pCurrent.pList[index].pTransform.position	= new Vector3(0f, 0f, 0f);
				pCurrent.pList[index].pGameObject.SetActive(false);
			}
			else
			{
				// With nothing free, the path is built from the type folder plus the definition
				// path and the copy is made as the cache does; mAddAsset then selects it.
				string	path	= pCurrent.pAssetPath + pCurrent.pTypesDef[aID].pAssetPath;
				GameObject	prefab	= GameObject.Instantiate(Resources.Load(path)) as GameObject;
				if(prefab!=null)
				{
					prefab.name					= pCurrent.pTypesDef[aID].pName;
					prefab.transform.parent		= clGameRefs.pPlayfield.mGetParentFolder(aType);
					prefab.transform.position	= new Vector3(0f, 0f, 0f);
					prefab.SetActive(false);
					
					mAddAsset(aType, aID, ref prefab);
				}
			}
		}
		else
		{
			Debug.Log("Null List");
		}
	}
	//.........................................................................
	
	public void mSetAssetProperties(int aType, int aID, Vector3 aPosition)
	{
		// Acts only on the entry picked by the last mCreateAsset, and does nothing when none was
		// picked, for example after a failed load; rotation is reset to identity.
		if(pCurrent.pList!=null && pCurrent.pIndex > -1)
		{
			int	index	= pCurrent.pIndex;
			
			if(pCurrent.pList[index].pScript!=null)
			{
				pCurrent.pList[index].pScript.pType	= aType;
				pCurrent.pList[index].pScript.pID	= aID;
			}
		
			pCurrent.pList[index].pTransform.position	= aPosition;
			pCurrent.pList[index].pTransform.rotation	= Quaternion.identity;
			pCurrent.pList[index].pGameObject.SetActive(true);
		}
	}
	//.........................................................................
	
	public void mSetAssetProperties(int aType, int aID, Vector3 aPosition, Quaternion aRotation)
	{
		if(pCurrent.pList!=null && pCurrent.pIndex > -1)
		{
			int	index	= pCurrent.pIndex;
			
			if(pCurrent.pList[index].pScript!=null)
			{
				pCurrent.pList[index].pScript.pType	= aType;
				pCurrent.pList[index].pScript.pID	= aID;
			}
		
			pCurrent.pList[index].pTransform.position	= aPosition;
			pCurrent.pList[index].pTransform.rotation	= aRotation;
			pCurrent.pList[index].pGameObject.SetActive(true);
		}
	}
	//.........................................................................
	
	public GameObject mGetAssetGameObject()
	{
		// Returns the selected entry's object, or null when no list or no entry is selected.
		if(pCurrent.pList!=null && pCurrent.pIndex > -1)
		{
			int	index	= pCurrent.pIndex;
			return pCurrent.pList[index].pGameObject;
		}
		
		return null;
	}
	//.........................................................................
	
	public void mSetAssetDefaults(int aType, int aID, clMonoBase.stPathSetup aPathSetup)
	{
		if(pCurrent.pList!=null && pCurrent.pIndex > -1)
		{
			int	index	= pCurrent.pIndex;
		
			if(pCurrent.pList[index].pScript!=null)
			{
				// Only entries with a clMonoBase are set up by mDefaults and activated; entries
				// without one stay inactive and are logged.
				pCurrent.pList[index].pScript.mDefaults(aType, aID, aPathSetup);
				pCurrent.pList[index].pGameObject.SetActive(true);
			}
			else
			{
				Debug.Log("Null with Type: " + pCurrent.pType.ToString() + " Idx: " + index);
			}
		}
	}
//-----------------------------------------------------------------------------
	#endregion

	#region MonoBehaviour
//-----------------------------------------------------------------------------
	
	void Start ()
	{
		// Caching restarts from the enemy step and the selection starts empty.
		pCacheIndex	= 0;
		
		mResetCurrent();
	}
//-----------------------------------------------------------------------------
	
	void Update ()
	{
	}
//-----------------------------------------------------------------------------
	#endregion
}

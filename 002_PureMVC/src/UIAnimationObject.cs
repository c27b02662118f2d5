/*
 * Shows a card or character model on a UI object. It loads prefabs asynchronously, parents them
 * under this transform, moves them to the UI layer, optionally sets a sorting layer and hides
 * their particle systems. LoadCardModel shows a card by id. A hero is built from a cloth prefab
 * plus a pendant card that either follows a named bone of the body or sits beside it, and from the
 * pendant's skill effects on the chest bone. The current card, cloth and pendant are remembered so
 * that repeated requests with the same values skip reloading. ClearAll removes body and pendant
 * before a different model is shown.
 */
using UnityEngine;
using System;


public class UIAnimationObject : MonoBehaviour
{
    private GameObject m_Model = null;
    private SkeletonAnimation m_Anim;

    private CardData m_PendantData = null;
    private GameObject m_PendantModel = null;
    private CardData m_CardData = null;

    private string m_sortLayerName = null;


    private string m_ClothRes = null;
    private string m_HeadRes = null;
    private string m_HandRes = null;
    private string m_FootRes = null;

    private int m_SkillCardId;

    public void LoadCardModel(int cardId, string sortLayerName = null)
    {
        // Id 0 clears everything. An id that CardProxy does not know leaves the current model
        // unchanged.
        if (cardId == 0)
        {
            ClearAll();
        }
        else
        {
            var proxy = GlobalFunctions.GetProxy<CardProxy>();
            var data = proxy.GetData(cardId);
            if (data != null)
            {
                if (m_CardData != null)
                {
                    // The same card is already shown, so nothing reloads.
                    if (m_CardData.id == data.id)
                    {
                        return;
                    }
                }
                // The old model is cleared before loading starts, so nothing is visible until
                // OnCardModelLoaded runs.
                ClearAll();
                m_CardData = data;
                m_sortLayerName = sortLayerName;
                if (data != null)
                {
                    HPrefabPacker.PackPrefab(data.model, OnCardModelLoaded, GlobalFunctions.OnLoadResError);
                }
            }

        }
    }
    private void OnCardModelLoaded(GameObject obj)
    {
        m_Model = obj;
        m_Anim = m_Model.GetComponent<SkeletonAnimation>();
        // Card models always loop the stand animation.
        m_Anim.state.SetAnimation(0, "stand", true);
        if (m_sortLayerName != null)
        {
            Renderer render = m_Anim.GetComponent<Renderer>();
            render.sortingLayerName = m_sortLayerName;

        }
        m_Model.transform.parent = transform;
        m_Model.transform.localPosition = Vector3.zero;
        m_Model.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
        GlobalFunctions.SetLayer(m_Model.transform, "UI");
        SetParticleScale(m_Model);
    }

    public void LoadHeroModel(RoleData rd)
    {
        var proxy = GlobalFunctions.GetProxy<RoleProxy>();
        // The hero variant reads the part slots from RoleProxy. rd supplies only the skill card.
        string clothRes = proxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.CLOTHES_PENDANT);
        m_HeadRes = proxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.HEAD_PENDANT);
        m_HandRes = proxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.HAND_PENDANT);
        m_FootRes = proxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.FOOT_PENDANT);
        int skillCardId = rd.skillCardId;
        LoadClothModel(clothRes, skillCardId);
    }

    public void LoadRoleModel(string clothRes, string headRes, string handRes, string footRes, int skillCardId, string sortLayerName = null)
    {
        m_HeadRes = headRes;
        m_HandRes = handRes;
        m_FootRes = footRes;
        LoadClothModel(clothRes, skillCardId, sortLayerName);
    }

    public void LoadClothModel(string clothRes, int skillCardId, string sortLayerName = null)
    {
        if (string.IsNullOrEmpty(clothRes))
        {
            return;
        }
        // A new cloth loads the prefab named clothRes + "_Stand". ClearAll runs only when that
        // prefab arrives, so the old model stays visible in the meantime.
        if (m_ClothRes != clothRes)
        {
            HPrefabPacker.PackPrefab(clothRes + "_Stand", delegate(GameObject obj)
            {
                ClearAll();
                m_sortLayerName = sortLayerName;
                m_SkillCardId = skillCardId;
                OnRoleLoaded(obj);
            }, GlobalFunctions.OnLoadResError);
        }
        else
        {
            // With the same cloth, only the pendant and the stand animation are refreshed.
            LoadPendant(skillCardId);
            SetPartShow();
        }
        // Recorded immediately rather than on load, so a repeated call made during loading takes
        // the same-cloth branch.
        m_ClothRes = clothRes;
    }

    private void OnRoleLoaded(GameObject obj)
    {
        m_Model = obj;
        m_Anim = m_Model.GetComponent<SkeletonAnimation>();
        if (m_sortLayerName != null)
        {
            Renderer render = m_Anim.GetComponent<Renderer>();
            render.sortingLayerName = m_sortLayerName;

        }
        m_Model.transform.parent = transform;
        m_Model.transform.localPosition = Vector3.zero;
        m_Model.transform.localScale = Vector3.one;
        GlobalFunctions.SetLayer(m_Model.transform, "UI");

        // These three steps run after the body is set because they use m_Model or m_Anim.
        LoadPendant(m_SkillCardId);
        SetPartShow();
        ShowPendantPart();
    }

    public void LoadPendant(int skillCardId)
    {
        if (skillCardId != 0)
        {
            var cardProxy = GlobalFunctions.GetProxy<CardProxy>();
            if (m_PendantData != null)
            {
                // For the same card the pendant is kept, its particles are hidden again and the
                // pendant check is re-run.
                if (m_PendantData.id == skillCardId)
                {
                    SetParticleScale(m_PendantModel);
                    CheckIcecream();
                    return;
                }

            }
            ClearPendant();
            m_PendantData = cardProxy.GetData(skillCardId);
            // Cards with IsChangeModel get no separate pendant model, but m_PendantData remains
            // set.
            if (m_PendantData.IsChangeModel)
            {
                return;
            }
            HPrefabPacker.PackPrefab(m_PendantData.model, OnPendantLoaded);
        }
        else
        {
            ClearPendant();
        }
    }

    public void UpdateModelShow(ITEM_EFFECT_TYPE itemPart, string partName)
    {
        switch (itemPart)
        {
            case ITEM_EFFECT_TYPE.CLOTHES_PENDANT:
                if (m_ClothRes == partName)
                {
                    return;
                }
                LoadClothModel(partName, m_SkillCardId, m_sortLayerName);
                break;

            case ITEM_EFFECT_TYPE.HEAD_PENDANT:
                if (m_HeadRes == partName)
                {
                    return;
                }
                m_HeadRes = partName;
                SetPartShow();
                break;
            case ITEM_EFFECT_TYPE.HAND_PENDANT:
                if (m_HandRes == partName)
                {
                    return;
                }
                m_HandRes = partName;
                SetPartShow();
                break;
            case ITEM_EFFECT_TYPE.FOOT_PENDANT:
                if (m_FootRes == partName)
                {
                    return;
                }
                m_FootRes = partName;
                SetPartShow();
                break;

        }
    }

    private void SetPartShow()
    {
        // Restarts the looping stand animation on the body. The stored part resources are not read
        // here.
        m_Anim.state.SetAnimation(0, "stand", true);

    }

    private void OnPendantLoaded(GameObject pendant)
    {
        m_PendantModel = pendant;
        m_PendantModel.transform.parent = transform;
        m_PendantModel.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        GlobalFunctions.SetLayer(m_PendantModel.transform, "UI");
        if (m_sortLayerName != null)
        {
            SkeletonAnimation anim = m_PendantModel.GetComponent<SkeletonAnimation>();
            if (anim != null)
            {
                Renderer render = anim.GetComponent<Renderer>();
                render.sortingLayerName = m_sortLayerName;
            }
            else
            {
                Renderer[] renderList = pendant.GetComponentsInChildren<Renderer>();
                for (var i = 0; i < renderList.Length; i++)
                {
                    renderList[i].sortingLayerName = m_sortLayerName;
                }

            }
        }
        // An empty handingPoint places the pendant 50 units left of the body, looping its own
        // stand animation. Otherwise a BoneFollower keeps it on that bone of the body's skeleton.
        if (string.Empty.Equals(m_PendantData.handingPoint))
        {
            m_PendantModel.transform.localPosition = new Vector3(-50, 0, 0);
            SkeletonAnimation anim = m_PendantModel.GetComponent<SkeletonAnimation>();
            if (anim != null)
            {
                anim.state.SetAnimation(0, "stand", true);
            }
        }
        else
        {
            SkeletonAnimation anim = m_Model.GetComponent<SkeletonAnimation>();
            BoneFollower boneFollower = m_PendantModel.AddComponent<BoneFollower>();
            boneFollower.skeletonRenderer = anim;
            boneFollower.boneName = m_PendantData.handingPoint;
            CheckIcecream();
        }
        SetParticleScale(m_PendantModel);
    }

    private void CheckIcecream()
    {
        // Matches one pendant prefab by name and builds its Animator state name from a fixed
        // prefix plus the first skill's resultNum.
        if (m_PendantModel != null && m_PendantModel.name == "P_Biingjilinghudun_01")
        {
            Animator anima = m_PendantModel.GetComponentInChildren<Animator>();
            SkillData cardSkill = GlobalFunctions.GetProxy<SkillProxy>().GetSkillData(m_PendantData.skillList[0]);
            anima.Play("P_Bingjilinghudun_0" + cardSkill.resultNum);
        }

    }

    private void ShowPendantPart()
    {
        if (m_PendantData != null)
        {
            for (var i = 0; i < m_PendantData.skillList.Length; i++)
            {
                SkillData data = GlobalFunctions.GetProxy<SkillProxy>().GetSkillData(m_PendantData.skillList[i]);
                if (data != null)
                {
                    // Only skills with a non-empty effect name get a prefab attached.
                    if (!string.Empty.Equals(data.skillEffect))
                    {
                        AddHeroSkillEffect(data.skillEffect);
                    }

                }
            }

        }
    }

    private void AddHeroSkillEffect(string partName)
    {
        HPrefabPacker.PackPrefab(partName, delegate(GameObject obj)
        {
            // Each effect follows the body's E_Chest bone and is parented to the body, so
            // destroying the body removes it too.
            BoneFollower boneFollower = obj.AddComponent<BoneFollower>();
            SkeletonAnimation heroSkeleton = m_Model.GetComponent<SkeletonAnimation>();
            boneFollower.skeletonRenderer = heroSkeleton;
            boneFollower.boneName = "E_Chest";
            obj.transform.parent = m_Model.transform;
            obj.transform.localScale = Vector3.one;
            GlobalFunctions.SetLayer(m_Model.transform, "UI");
            SetParticleScale(obj);
        });
    }

    private void SetParticleScale(GameObject model)
    {
        if (model != null)
        {
            // Particle systems are switched off by deactivating their objects, so UI models show
            // no particles.
            var particles = model.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                particle.gameObject.SetActive(false);
            }
        }
    }

    private void ClearAll()
    {
        ClearMainBody();
        ClearPendant();
    }

    private void ClearMainBody()
    {
        // The sorting layer is reset here, which is why callers assign m_sortLayerName only after
        // ClearAll.
        m_sortLayerName = null;
        if (m_Model != null)
        {
            Destroy(m_Model);
            m_Model = null;
        }
        m_CardData = null;
        m_Anim = null;
    }

    private void ClearPendant()
    {
        if (m_PendantModel != null)
        {
            Destroy(m_PendantModel);
            m_PendantModel = null;
        }
        // Clearing the data makes the next LoadPendant call reload even for the same id.
        m_PendantData = null;
    }


}

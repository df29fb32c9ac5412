/*
 * Drives a wanted-poster card for buying a manager. Its cost is set from outside with SetCost.
 * CheckAvailability compares funds against that cost and switches the button, buy marker and icon
 * tint together. Clicking the poster only raises OnBuyRequest; OnBought is raised when BuyManager
 * is called. UpdateText formats the cost by CostType and the description by ManagerRole, naming
 * the business found through referencedMiner.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace WildWestSaga.Outlaws {
    public class OutlawHandler : MonoBehaviour {
        #region Events

        public delegate void BoughtAction(OutlawHandler managerRef);
        /// <summary>
        /// Raised from BuyManager, not from the poster click.
        /// </summary>
        public event BoughtAction OnBought;
        /// <summary>
        /// Raised when the poster button is clicked, passing this card.
        /// </summary>
        public event BoughtAction OnBuyRequest;

        #endregion

        #region Fields

        [SerializeField]
        private ComponentsReferences componentsRefs;
        [SerializeField]
        private CostType typeOfCost;
        [SerializeField]
        private int referencedMiner;
        [SerializeField]
        private NameList collectorNames;
        [SerializeField]
        private ManagerRole role;

        #endregion

        #region Properties
        
        public CostType TypeOfCost {
            get { return typeOfCost; }
        }

        /// <summary>
        /// Zero until SetCost runs. SetCost does not refresh the label, so UpdateText must be
        /// called afterwards.
        /// </summary>
        public double Cost {
            get; private set;
        }

        public int ReferencedMiner {
            get { return referencedMiner; }
        }

        public ManagerRole Role
        {
            get
            {
                return role;
            }
        }

        #endregion

        void Awake()
        {
            // The click only requests a purchase. No cost check or purchase happens here.
            componentsRefs.posterBtn.onClick.AddListener(() => { buyRequest(); });
        }

        void Start()
        {
            UpdateText();
        }

        public void UpdateText()
        {
            InfiniteNumber label = new InfiniteNumber(Cost);
            string text;
            switch (typeOfCost)
            {
                case CostType.Cash:
                    text = "$ " + label.ToStringMinimal("n2");
                    break;
                case CostType.Investors:
                    // Pioneer amounts under 1000 use the alternate minimal formatting; larger ones
                    // use "n2" like cash.
                    if (label.Amount < 1000)
                    {
                        text = label.ToStringMinimal(string.Empty, true) + "\nPioneers";
                    }
                    else
                    {
                        text = label.ToStringMinimal("n2") + "\nPioneers";
                    }
                    break;
                default:
                    text = label.ToStringMinimal("n2");
                    // An unhandled cost type still shows a number but logs an exception.
                    Debug.LogException(new Exception("Unused cost type: " + typeOfCost));
                    break;
            }
            componentsRefs.CostText.text = text;
            switch (role)
            {
                case ManagerRole.Manager:
                    // referencedMiner picks a slot in ActiveBusinessIds, and that slot's business
                    // id, cast to int, indexes the name list. For example, slot 2 holding business
                    // 5 shows Names[5].
                    componentsRefs.DescriptionText.text = "Runs " + collectorNames.Names[(int)GameProgressStatics.ActiveBusinessIds[referencedMiner]];
                    break;
                case ManagerRole.Accountant:
                    componentsRefs.DescriptionText.text = collectorNames.Names[(int)GameProgressStatics.ActiveBusinessIds[referencedMiner]] + "\nCash/Sec, 99.99% Cheaper\n& Time increase x10";
                    break;
                case ManagerRole.Discount:
                    componentsRefs.DescriptionText.text = collectorNames.Names[(int)GameProgressStatics.ActiveBusinessIds[referencedMiner]] + "\n99.9999999% Cheaper\n& Time increase x33";
                    break;
                case ManagerRole.EZ_Upgrader:
                    // The upgrader roles do not use referencedMiner or the name list.
                    componentsRefs.DescriptionText.text = "Unlocks the Wild Upgrader!";
                    break;
                case ManagerRole.Quick_Buy:
                    componentsRefs.DescriptionText.text = "Unlocks the Quick Buy Upgrades Button";
                    break;
                default:
                    Debug.LogError("Uknown role: " + role);
                    break;
            }
        }

        [Serializable]
        private struct ComponentsReferences
        {
            
            public Image IconImg;
            public GameObject BuyGo;
            public Text CostText;
            public Text NameText;
            public Text DescriptionText;
            public Button posterBtn;
        }

        public void SetIcon(Sprite newIcon)
        {
            componentsRefs.IconImg.sprite = newIcon;
        }

        public void SetName(string newName)
        {
            componentsRefs.NameText.text = newName;
        }

        /// <summary>
        /// Forces the locked look unconditionally, unlike changeAvailability, which acts only on a
        /// change.
        /// </summary>
        public void ResetAvailability()
        {
            componentsRefs.posterBtn.interactable = false;
            componentsRefs.BuyGo.SetActive(false);
            componentsRefs.IconImg.color = Color.black;
        }

        private void changeAvailability(bool isAvailable)
        {
            // Uses the button's interactable state as the current availability, so repeated checks
            // with the same result skip the visual updates.
            if (componentsRefs.posterBtn.interactable != isAvailable)
            {
                componentsRefs.posterBtn.interactable = isAvailable;
                if (isAvailable)
                {
                    componentsRefs.BuyGo.SetActive(true);
                    componentsRefs.IconImg.color = Color.white;
                }
                else
                {
                    componentsRefs.BuyGo.SetActive(false);
                    componentsRefs.IconImg.color = Color.black;
                }
            }
        }

        private void buyClicked() {
            dispatchBuyEvent();
        }

        private void buyRequest()
        {
            if (OnBuyRequest != null)
            {
                OnBuyRequest(this);
            }
        }

        public void BuyManager() {
            dispatchBuyEvent();
        }

        /// <summary>
        /// Only re-renders the text. Call it after the active business list changes so the
        /// description names the right business.
        /// </summary>
        public void SetActiveBusinessIds()
        {
            UpdateText();
        }

        private void dispatchBuyEvent() {
            if(OnBought != null) {
                OnBought(this);
            }
        }

        public void SetCost(double newCost) {
            Cost = newCost;
        }

        public bool CheckAvailability(InfiniteNumber amount) {

            // Equal funds count as enough: funds of 100 against a cost of 100 unlock the poster.
            bool gotEnough = amount.Amount >= Cost;
            changeAvailability(gotEnough);

            return gotEnough;
        }

        public enum ManagerRole
        {
            Manager,
            Accountant,
            Discount,
            EZ_Upgrader,
            Quick_Buy
        }
    }
}

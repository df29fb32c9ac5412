/*
 * Plays one purchase sound when an upgrade, outlaw or in-app purchase event fires, with all four
 * events subscribed in Awake. Each handler calls playPurchaseSfx and ignores the event's payload.
 */
using UnityEngine;
using WildWestSaga.IAP;
using WildWestSaga.Outlaws;
using WildWestSaga.Upgrades;
using WildWestSaga.Upgrades.ItemTypes;

namespace WildWestSaga.Audio
{
    public class PurchasesSfxController : MonoBehaviour
    {
        [Tooltip("Checks if money can be spend and if yes plays the sound.")]
        [SerializeField] private MoneyHandler moneyHandler;
        [SerializeField] private UpgradesManager upgradesManager;
        [SerializeField] private OutlawsManager outlawsManager;
        [SerializeField] private IAPManager iapManager;
        [SerializeField] private AudioSource purchaseAudioSrc;

        private void Awake()
        {
            upgradesManager.CashUpgradeBoughtEvent += onCashUpgradeBought;
            upgradesManager.InvestorUpgradeBoughtEvent += onInvestorUpgradeBought;
            outlawsManager.BoughtOutlawEvent += onBoughtOutlaw;
            iapManager.BoughtSomething += onIapBought;
        }

        private void onIapBought()
        {
            playPurchaseSfx();
        }

        private void onBoughtOutlaw(OutlawHandler boughtOutlaw)
        {
            playPurchaseSfx();
        }

        private void onInvestorUpgradeBought(InvestorUpgrade upgradeRef)
        {
            playPurchaseSfx();
        }

        private void onCashUpgradeBought(CashUpgrade upgradeRef)
        {
            playPurchaseSfx();
        }

        private void playPurchaseSfx()
        {
            // Whether the sound plays depends on CanSpend at the moment the event is handled, not
            // on the price of what was bought.
            if(moneyHandler.CanSpend == true)
            {
                purchaseAudioSrc.Play();
            }
        }
    }
}

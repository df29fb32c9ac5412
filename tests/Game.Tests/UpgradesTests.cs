using System;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WildWestSaga;
using WildWestSaga.Businesses;
using WildWestSaga.Outlaws;
using WildWestSaga.Pioneers;
using WildWestSaga.PopUp;
using WildWestSaga.SaveLoadData;
using WildWestSaga.ScriptManagers;
using WildWestSaga.Upgrades;
using WildWestSaga.WindowHandlers;
using Xunit;

namespace Game.Tests
{
    public class UpgradesTests
    {
        /// <summary>
        /// The money, pioneers, businesses, upgrades and outlaws joined as GameManager joins them,
        /// with the data of src/Data/ and the outlaw cards of OutlawHandler.json.
        /// </summary>
        private class Scene
        {
            public MoneyHandler Money;
            public BusinessesManager Businesses;
            public UpgradesManager Upgrades;
            public OutlawsManager Outlaws;
            public OutlawHandler[] Cards;
            public PopUpHandler PopUp;

            public Scene()
            {
                // Clears the engine state left by any earlier scene, so every test and each of the
                // two scenes in the save test start from nothing.
                EngineLoop.Reset();
                var popUpGo = new GameObject("PopUp");
                popUpGo.AddComponent<GameObjectWindowHandler>();
                PopUp = make<PopUpHandler>(popUpGo);
                make<PopUpManager>(null, "popUp", PopUp);

                var pioneers = make<PioneersManager>(null, "analytics", make<WildWestSaga.Analytics.AnalyticsController>());
                Money = make<MoneyHandler>(null, "investorsManager", pioneers);
                var slots = new BusinessHandler[10];
                for (int i = 0; i < slots.Length; ++i)
                {
                    slots[i] = make<BusinessHandler>(null, "levelUpSets", make<LevelUpSetsHandler>());
                }
                var belt = make<BeltHandler>();
                Businesses = make<BusinessesManager>(null, "businesses", slots, "cardsManager", make<WildWestSaga.Cards.CardsManager>(),
                    "beltHandler", belt, "baseValues", Fields.Asset<AllBusinessesBaseValues>(), "areaBusinesses", Fields.Asset<AllAreaBusinesses>(), "areasUnlocks", Fields.Asset<AllAreasBusinessesUnlocks>());
                Fields.Set(belt, "businessesManager", Businesses);
                Upgrades = make<UpgradesManager>();
                Play.Scene.fill(Upgrades, (JObject)Play.Scene.read("UpgradesManager"));

                JArray cardsData = (JArray)Play.Scene.read("OutlawHandler");
                NameList names = Fields.Asset<NameList>();
                Cards = new OutlawHandler[cardsData.Count];
                for (int i = 0; i < Cards.Length; ++i)
                {
                    Cards[i] = make<OutlawHandler>(null, "collectorNames", names);
                    Play.Scene.fill(Cards[i], (JObject)cardsData[i]);
                }
                Outlaws = make<OutlawsManager>(null, "outlaws", Cards, "businessesManager", Businesses);
                Play.Scene.fill(Outlaws, (JObject)Play.Scene.read("OutlawsManager"));

                // The money handler is set before any manager is initialised.
                ManagerBase.SetMoneyHandler(Money);
                foreach (ManagerBase manager in new ManagerBase[] { Businesses, pioneers, Upgrades, Outlaws })
                {
                    manager.Initialise();
                }
                GameProgressStatics.ChangeAreaData(0, Businesses.GetAreaBusinessIds(0));
                // Runs one frame so the scene is already running when a test starts.
                EngineLoop.Frame();
            }

            /// <summary>
            /// A component whose fields are set before Awake; its engine references that are left
            /// unset (texts, images, buttons, objects) get objects of their own, as in the scene.
            /// </summary>
            private static T make<T>(GameObject go = null, params object[] fields) where T : Component
            {
                go = go ?? new GameObject(typeof(T).Name);
                // The object is inactive while the component is added, so its Awake waits until
                // the fields below are set and runs when the object is activated again.
                go.SetActive(false);
                T component = go.AddComponent<T>();
                for (int i = 0; i < fields.Length; i += 2)
                {
                    Fields.Set(component, (string)fields[i], fields[i + 1]);
                }
                fill(component);
                go.SetActive(true);
                return component;
            }

            /// <summary>
            /// Fills unset GameObject and engine component fields, and walks into serializable
            /// structs to fill theirs.
            /// </summary>
            private static void fill(object target)
            {
                foreach (FieldInfo info in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    Type type = info.FieldType;
                    if (type == typeof(GameObject) && info.GetValue(target) == null)
                    {
                        info.SetValue(target, new GameObject(info.Name));
                    }
                    else if (type.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(type) && info.GetValue(target) == null)
                    {
                        info.SetValue(target, new GameObject(info.Name).AddComponent(type));
                    }
                    else if (type.IsValueType && type.IsDefined(typeof(SerializableAttribute)) && !type.IsPrimitive && !type.IsEnum)
                    {
                        // GetValue returns a boxed copy of the struct, so the filled copy must be
                        // written back with SetValue or its new references are lost.
                        object value = info.GetValue(target);
                        fill(value);
                        info.SetValue(target, value);
                    }
                }
            }
        }

        private const int CASH_UPGRADE = 0;
        private const int MANAGER_OF_SLOT_0 = 0;
        private const int ACCOUNTANT_OF_SLOT_0 = 10;

        [Fact]
        public void CashUpgradeIsBoughtOnlyWithEnoughCash()
        {
            var scene = new Scene();
            int bought = 0;
            scene.Upgrades.CashUpgradeBoughtEvent += upgrade => ++bought;
            // 9999 is one short of the upgrade's price: the failed buy leaves the cash as it is,
            // and after one more coin the buy spends all 10000.
            scene.Money.AddCash(9999);

            scene.Upgrades.BuyUpgrade(UpgradesManager.Tabs.Cash, CASH_UPGRADE);
            Assert.Equal(0, bought);
            Assert.Equal(9999, scene.Money.Cash.Amount);

            scene.Money.AddCash(1);
            scene.Upgrades.BuyUpgrade(UpgradesManager.Tabs.Cash, CASH_UPGRADE);
            Assert.Equal(1, bought);
            Assert.Equal(0, scene.Money.Cash.Amount);
            Assert.True(scene.Upgrades.GetListBought(UpgradesManager.Tabs.Cash)[CASH_UPGRADE]);
        }

        [Fact]
        public void OutlawPaidInPioneersIsHiredThroughTheConfirmation()
        {
            var scene = new Scene();
            OutlawHandler accountant = scene.Cards[ACCOUNTANT_OF_SLOT_0];
            Assert.Equal(CostType.Investors, accountant.TypeOfCost);
            // Five pioneers more than the cost and cash equal to the cost show that the hire takes
            // its cost only in pioneers: 5 remain and the cash is untouched.
            scene.Money.InvestorsManager.CurrentData.CurrentPioneers.SetAmount(accountant.Cost + 5);
            scene.Money.AddCash(accountant.Cost);

            // The poster click only opens the confirmation, and the hire happens when Yes is
            // pressed.
            posterOf(accountant).onClick.Invoke();
            scene.PopUp.YesPressed();

            Assert.True(scene.Outlaws.ListBought[ACCOUNTANT_OF_SLOT_0]);
            Assert.Equal(5, scene.Money.InvestorsManager.CurrentData.CurrentPioneers.Amount);
            Assert.Equal(accountant.Cost, scene.Money.Cash.Amount);
        }

        [Fact]
        public void ManagerRunsItsBusinessByItself()
        {
            var scene = new Scene();
            OutlawHandler manager = scene.Cards[MANAGER_OF_SLOT_0];
            scene.Money.AddCash(manager.Cost);
            manager.BuyManager();
            Assert.Equal(0, scene.Money.Cash.Amount);

            // the first business runs one cycle a second
            Thread.Sleep(1100);
            // The sleep of 1100 ms is longer than one cycle, and this frame lets the manager
            // collect the finished cycle without a click.
            EngineLoop.Frame();

            Assert.True(scene.Money.Cash.Amount > 0);
            Assert.Empty(EngineLoop.Errors);
        }

        [Fact]
        public void BoughtListsSurviveSaveAndLoad()
        {
            var scene = new Scene();
            scene.Money.AddCash(1000000);
            scene.Upgrades.BuyUpgrade(UpgradesManager.Tabs.Cash, CASH_UPGRADE);
            scene.Cards[MANAGER_OF_SLOT_0].BuyManager();
            var progress = new ProgressDataHandler();
            progress.SetManagers(scene.Outlaws.ListBought);
            progress.SetCashManagers(scene.Upgrades.GetListBought(UpgradesManager.Tabs.Cash));
            progress.SetInvestorUpgrades(scene.Upgrades.GetListBought(UpgradesManager.Tabs.Investor));
            string json = progress.ToJsonStr();
            // The bought lists are read from the first scene before the second scene resets the
            // engine.
            bool[] upgradesBought = scene.Upgrades.GetListBought(UpgradesManager.Tabs.Cash);
            bool[] outlawsBought = scene.Outlaws.ListBought;

            var next = new Scene();
            var loaded = new ProgressDataHandler(JObject.Parse(json));
            int reapplied = 0;
            next.Upgrades.CashUpgradeBoughtEvent += upgrade => ++reapplied;
            next.Upgrades.SetBoughtUpgrades(UpgradesManager.Tabs.Cash, loaded.cashUpgrades);
            next.Upgrades.SetBoughtUpgrades(UpgradesManager.Tabs.Investor, loaded.investorUpgrades);
            next.Outlaws.SetManagersBought(loaded.managers);

            Assert.Equal(upgradesBought, next.Upgrades.GetListBought(UpgradesManager.Tabs.Cash));
            Assert.Equal(outlawsBought, next.Outlaws.ListBought);
            // Loading fires the bought event once for the one bought cash upgrade, so its effect
            // is applied again.
            Assert.Equal(1, reapplied);
            // Loading the managers also marks the business of slot 0 as managed.
            Assert.True(next.Businesses.GetBusinessHandler(0).Managed);
        }

        /// <summary>
        /// The poster button sits in a private components field, so it is reached through
        /// reflection.
        /// </summary>
        private static UnityEngine.UI.Button posterOf(OutlawHandler card)
        {
            return Fields.Get<UnityEngine.UI.Button>(Fields.Get<object>(card, "componentsRefs"), "posterBtn");
        }
    }
}

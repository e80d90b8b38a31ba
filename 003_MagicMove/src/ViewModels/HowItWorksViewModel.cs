/*
 * Drives a multi-slide walkthrough whose slides depend on settings. The constructor always
 * includes First and Second, adds Third when keys are allowed and Fourth when tap is allowed, then
 * sets CurrentTab. The CurrentTab setter is where the animation path, heading, descriptions, back
 * flag and next-button label are filled for the chosen slide. The Next and Previous commands step
 * through the enum and skip slides missing from HowItWorksScreens. Next raises OnHide after the
 * last slide that is present, and Hide resets to First before raising OnHide.
 */
using MagicMove.Enums;
using MagicMove.MVVM;
using MagicMove.Properties;
using MagicMove.Services;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Input;
using static MagicMove.Utils.Events;

namespace MagicMove.ViewModels
{
    class HowItWorksViewModel : ViewModelBase
    {
        private static string ANIMATIONS_PATH = @"pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/animations/{0}";
        public event Notify OnHide;
        /// <summary>
        /// The constructor always assigns this through the CurrentTab setter, so the initial First
        /// value is replaced by startupScreen.
        /// </summary>
        private HowItWorksTabEnum _currentTab = HowItWorksTabEnum.First;

        public HowItWorksTabEnum CurrentTab
        {
            get
            {
                return _currentTab;
            }
            set
            {
                // The switch below runs after Set on every assignment, even when the value is
                // unchanged, so assigning the same tab again repaints all of its texts.
                Set(ref _currentTab, value);

                // Default label; it is replaced with the got-it text only in the cases where the
                // current slide is the last one present.
                NextButtonText = Resource.how_btn_next;
                switch (CurrentTab)
                {
                    // None only swaps the animation; heading, descriptions and CanGoBack keep
                    // whatever the previous slide left, and the label is the default set above.
                    case HowItWorksTabEnum.None:
                        {
                            SlideImagePath = string.Format(ANIMATIONS_PATH, "f11_cut.json");
                        }
                        break;

                    // First slide: CanGoBack = false disables Previous, and the secondary texts
                    // are blanked so leftovers from a later slide are not shown.
                    case HowItWorksTabEnum.First:
                        {
                            try
                            {
                                SlideImagePath = string.Format(ANIMATIONS_PATH, "phone_to_pc.json");

                                Heading1 = Resource.how_1_title;
                                Description = Resource.how_1_desc;
                                Description2 = "";
                                Description3 = "";

                                DescriptionSmall = "";
                                IsDescriptionSmallVisible = false;

                                CanGoBack = false;
                            }
                            catch (System.Exception)
                            {
                            }

                        }
                        break;

                    case HowItWorksTabEnum.Second:
                        {
                            SlideImagePath = string.Format(ANIMATIONS_PATH, "pc_to_phone.json");

                            Heading1 = Resource.how_2_title;
                            Description = Resource.how_2_desc;
                            Description2 = "";
                            Description3 = "";

                            DescriptionSmall = "";
                            IsDescriptionSmallVisible = false;

                            CanGoBack = true;

                            // Second is the last slide when neither key nor tap is allowed, which
                            // matches the constructor keeping only First and Second in that case.
                            if (!SettingsService.IsTapAllowed && !SettingsService.IsKeyAllowed)
                            {
                                NextButtonText = Resource.how_btn_got_it;
                            }
                        }
                        break;

                    case HowItWorksTabEnum.Third:
                        {
                            SlideImagePath = string.Format(ANIMATIONS_PATH, "f11_cut.json");

                            Heading1 = Resource.how_3_title;
                            Description = Resource.how_3_desc;
                            Description2 = "";
                            Description3 = "";

                            DescriptionSmall = "";
                            IsDescriptionSmallVisible = false;

                            CanGoBack = true;

                            // Fourth is added only when tap is allowed, so without tap Third is
                            // the last slide.
                            if (!SettingsService.IsTapAllowed)
                            {
                                NextButtonText = Resource.how_btn_got_it;
                            }
                        }
                        break;

                    // Fourth is the only slide that fills every description field and shows the
                    // small note, and it is always the last slide when present.
                    case HowItWorksTabEnum.Fourth:
                        {
                            SlideImagePath = string.Format(ANIMATIONS_PATH, "tap.json");

                            Heading1 = Resource.how_4_title;
                            Description = Resource.how_4_desc;
                            Description2 = Resource.how_4_desc_2;
                            Description3 = Resource.how_4_desc_3;
                            DescriptionSmall = Resource.how_4_desc_small;
                            IsDescriptionSmallVisible = true;

                            CanGoBack = true;
                            NextButtonText = Resource.how_btn_got_it;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Ordered slides included for this instance; navigation checks it with Contains rather
        /// than by index.
        /// </summary>
        private ObservableCollection<HowItWorksTabEnum> _howItWorksScreens;

        public ObservableCollection<HowItWorksTabEnum> HowItWorksScreens
        {
            get
            {
                return _howItWorksScreens;
            }

            set
            {
                Set(ref _howItWorksScreens, value);
            }
        }

        private string _slideImagePath;

        public string SlideImagePath
        {
            get
            {
                return _slideImagePath;
            }
            set
            {
                Set(ref _slideImagePath, value);
            }
        }

        private string _heading1;

        public string Heading1
        {
            get
            {
                return _heading1;
            }
            set
            {
                Set(ref _heading1, value);
            }
        }

        private string _description;

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                Set(ref _description, value);
            }
        }

        private string _description2;

        public string Description2
        {
            get
            {
                return _description2;
            }

            set
            {
                Set(ref _description2, value);
            }
        }

        private string _description3;

        public string Description3
        {
            get
            {
                return _description3;
            }

            set
            {
                Set(ref _description3, value);
            }
        }

        private string _descriptionSmall;

        public string DescriptionSmall
        {
            get
            {
                return _descriptionSmall;
            }
            set
            {
                Set(ref _descriptionSmall, value);
            }
        }

        private bool _canGoBack;

        public bool CanGoBack
        {
            get
            {
                return _canGoBack;
            }
            set
            {
                Set(ref _canGoBack, value);
            }
        }

        private string _nextButtonText;

        public string NextButtonText
        {
            get
            {
                return _nextButtonText;
            }
            set
            {
                Set(ref _nextButtonText, value);
            }
        }

        private bool _isDescriptionSmallVisible;

        public bool IsDescriptionSmallVisible
        {
            get
            {
                return _isDescriptionSmallVisible;
            }
            set
            {
                Set(ref _isDescriptionSmallVisible, value);
            }
        }

        /// <summary>
        /// startupScreen may be any enum value, including one not in HowItWorksScreens; the setter
        /// still renders it.
        /// </summary>
        public HowItWorksViewModel(HowItWorksTabEnum startupScreen)
        {
            PreviousScreenCommand = new RelayCommand((p) =>
            {
                ExecutePreviousScreenCommand(p);
            });
            NextScreenCommand = new RelayCommand((p) =>
            {
                ExecuteNextScreenCommand(p);
            });
            HideCommand = new RelayCommand((p) =>
            {
                ExecuteHideCommand(p);
            });

            // Settings are read once here to build the list, but the CurrentTab setter reads them
            // again each time it chooses the button label.
            HowItWorksScreens = new ObservableCollection<HowItWorksTabEnum>()
            {
                HowItWorksTabEnum.First,
                HowItWorksTabEnum.Second
            };

            if (SettingsService.IsKeyAllowed)
            {
                HowItWorksScreens.Add(HowItWorksTabEnum.Third);
            }

            if (SettingsService.IsTapAllowed)
            {
                HowItWorksScreens.Add(HowItWorksTabEnum.Fourth);
            }
            // Logs the slide count, for example 4 when both keys and tap are allowed and 2 when
            // neither is.
            GalleryProxy.Instance.Log($"HowItWorksScreens: {HowItWorksScreens.Count}");


            // Assigned through the property so that the setter's switch fills every text for the
            // starting slide.
            CurrentTab = startupScreen;
        }

        /* Commands */

        public ICommand PreviousScreenCommand { get; set; }

        public ICommand NextScreenCommand { get; set; }

        public ICommand HideCommand { get; set; }

        /// <summary>
        /// Steps back one present slide; First and None have no case, so Previous does nothing on
        /// them.
        /// </summary>
        private void ExecutePreviousScreenCommand(object p)
        {
            switch (CurrentTab)
            {
                case HowItWorksTabEnum.Second:
                    CurrentTab = HowItWorksTabEnum.First;
                    break;
                case HowItWorksTabEnum.Third:
                    CurrentTab = HowItWorksTabEnum.Second;
                    break;
                case HowItWorksTabEnum.Fourth:
                    // Goes back from Fourth past Third when no key slide was included; for
                    // example, tap-only gives First, Second, Fourth.
                    if (HowItWorksScreens.Contains(HowItWorksTabEnum.Third))
                        CurrentTab = HowItWorksTabEnum.Third;
                    else
                        CurrentTab = HowItWorksTabEnum.Second;
                    break;


            }
        }

        /// <summary>
        /// Moves to the next present slide, or, past the last one, raises OnHide without changing
        /// CurrentTab. For example, with only tap allowed, Second goes straight to Fourth, and Next
        /// on Fourth hides. None has no case and does nothing.
        /// </summary>
        private void ExecuteNextScreenCommand(object p)
        {

            switch (CurrentTab)
            {
                case HowItWorksTabEnum.First:
                    CurrentTab = HowItWorksTabEnum.Second;
                    break;
                case HowItWorksTabEnum.Second:
                    if (HowItWorksScreens.Contains(HowItWorksTabEnum.Third))
                        CurrentTab = HowItWorksTabEnum.Third;
                    else if (HowItWorksScreens.Contains(HowItWorksTabEnum.Fourth))
                        CurrentTab = HowItWorksTabEnum.Fourth;
                    else
                        OnHide?.Invoke();
                    break;
                case HowItWorksTabEnum.Third:
                    if (HowItWorksScreens.Contains(HowItWorksTabEnum.Fourth))
                        CurrentTab = HowItWorksTabEnum.Fourth;
                    else
                        OnHide?.Invoke();
                    break;
                case HowItWorksTabEnum.Fourth:
                    OnHide?.Invoke();
                    break;
            }
        }

        /// <summary>
        /// Rewinds to First before notifying, so the setter repaints the first slide and the
        /// walkthrough starts from the beginning the next time it is shown.
        /// </summary>
        private void ExecuteHideCommand(object p)
        {
            CurrentTab = HowItWorksTabEnum.First;
            OnHide?.Invoke();
        }

    }
}

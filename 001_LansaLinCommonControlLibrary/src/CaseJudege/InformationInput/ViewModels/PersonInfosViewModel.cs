/*
 * Keeps an editable list of person entries, one editor entry (CurrentPersonInfo) and a joined text
 * summary of the list. Selecting an entry copies it into the editor. Commands then add the editor
 * as a new entry, write it back over the selected one, delete entries, or copy and paste entries
 * through the shared InfosCache. List changes rebuild PersonInfosStr through updateDetails, and
 * the data-changing commands raise DataChanged. Delete and copy act on every entry whose
 * IsSelected flag is set, not only on SelectPresonInfo.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Input;
using DevExpress.Mvvm;
using System.Linq;
using LansaLin.BaseControlLibrary;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels
{
    public class PersonInfosViewModel : ViewModelBase
    {
        public const string PersonInfosPropertyName = "PersonInfos";
        private ObservableCollection<PersonInfoViewModel> personInfos = new ObservableCollection<PersonInfoViewModel>();

        public ObservableCollection<PersonInfoViewModel> PersonInfos
        {
            get => personInfos;
            // Replacing the collection hooks the new one to updateDetails and rebuilds the summary
            // at once, so PersonInfosStr matches the new list even before it changes.
            set
            {
                if (personInfos == value)
                {
                    return;
                }

                personInfos = value;
                if (value is not null)
                {
                    personInfos.CollectionChanged += (_, _) => updateDetails();
                }
                updateDetails();
                RaisePropertyChanged(PersonInfosPropertyName);
            }
        }

        public const string PersonInfosStrPropertyName = "PersonInfosStr";
        private string personInfosStr = string.Empty;

        public string PersonInfosStr
        {
            get => personInfosStr;
            set
            {
                if (personInfosStr == value)
                {
                    return;
                }

                personInfosStr = value;
                RaisePropertyChanged(PersonInfosStrPropertyName);
            }
        }

        public const string SelectPresonInfoPropertyName = "SelectPresonInfo";
        private PersonInfoViewModel? selectPresonInfo;

        public PersonInfoViewModel? SelectPresonInfo
        {
            get => selectPresonInfo;
            // There is no equality check, so assigning the same entry again still reloads the
            // editor from it.
            set
            {
                selectPresonInfo = value;
                if (selectPresonInfo is null)
                {
                    // With no selection the editor starts from a blank entry.
                    CurrentPersonInfo = new PersonInfoViewModel();
                }
                else
                {
                    selectPresonInfo.IsSelected = true;
                    // The selected entry is flagged, and its values are copied into the editor.
                    // The returned object becomes the editor, so edits do not touch the list item
                    // until ModifyCmd runs.
                    CurrentPersonInfo = selectPresonInfo.CopyTo(CurrentPersonInfo);
                }
                
                RaisePropertyChanged(SelectPresonInfoPropertyName);
            }
        }

        public const string CurrentPersonInfoPropertyName = "CurrentPersonInfo";
        private PersonInfoViewModel currentPersonInfo = new PersonInfoViewModel();

        public PersonInfoViewModel CurrentPersonInfo
        {
            get => currentPersonInfo;
            set
            {
                if (currentPersonInfo == value)
                {
                    return;
                }

                currentPersonInfo = value;
                RaisePropertyChanged(CurrentPersonInfoPropertyName);
            }
        }

        public event Action? DataChanged;

        private DelegateCommand? newCmd;
        private DelegateCommand? modifyCmd;
        private DelegateCommand? deleteCmd;
        private DelegateCommand? resetCmd;
        private DelegateCommand<MouseButtonEventArgs>? _previewMouseLeftButtonUpCmd;


        public PersonInfosViewModel()
        {
            if (!IsInDesignMode)
            {
                // Adding or removing entries keeps PersonInfosStr in step.
                PersonInfos.CollectionChanged += (s, e) =>
                {
                    updateDetails();
                };
            }
        }

        public DelegateCommand NewCmd
        {
            get
            {
                return newCmd ??= new DelegateCommand(() =>
                {
                    // The flag is cleared before cloning, so the added entry is not counted by
                    // DeleteCmd or CopyCmd.
                    CurrentPersonInfo.IsSelected = false;
                    // A clone is added, so the list item and the editor are separate objects.
                    PersonInfos.Add(CurrentPersonInfo.Clone() as PersonInfoViewModel);
                    CurrentPersonInfo = new PersonInfoViewModel();
                    DataChanged?.Invoke();
                    // Clearing the selection also runs the setter's null branch, which gives the
                    // editor another blank entry.
                    SelectPresonInfo = null!;
                }, () => CurrentPersonInfo.ToString() != "");
            }
        }


        public DelegateCommand ModifyCmd
        {
            get
            {
                return modifyCmd ??= new DelegateCommand(() =>
                {
                    // The editor's values are copied into the selected entry. Assigning the result
                    // back reruns the setter, which reloads the editor from the updated entry.
                    SelectPresonInfo = CurrentPersonInfo.CopyTo(SelectPresonInfo!);
                    // Changing an entry's values raises no CollectionChanged, so the summary is
                    // rebuilt here.
                    updateDetails();
                    DataChanged?.Invoke();
                }, () => SelectPresonInfo is not null && CurrentPersonInfo.ToString() != "");
            }
        }

        public DelegateCommand DeleteCmd
        {
            get
            {
                return deleteCmd ??= new DelegateCommand(() =>
                {
                    // Removes every flagged entry, which may be more than the current selection.
                    PersonInfos.RemoveAll(info => info.IsSelected);
                    DataChanged?.Invoke();
                }, () => PersonInfos is not null && PersonInfos.Any(c => c.IsSelected));
            }
        }

        public DelegateCommand ResetCmd
        {
            get
            {
                return resetCmd ?? (resetCmd = new DelegateCommand(() =>
                {
                    CurrentPersonInfo = new PersonInfoViewModel();
                    SelectPresonInfo = null!;
                }));
            }
        }

        public DelegateCommand<MouseButtonEventArgs> PreviewMouseLeftButtonUpCmd
        {
            get
            {
                return _previewMouseLeftButtonUpCmd ?? (_previewMouseLeftButtonUpCmd = new DelegateCommand<MouseButtonEventArgs>((e) =>
                {
                    // Re-assigning the current selection reruns its setter, so a click on the
                    // already selected row reloads the editor and discards unsaved edits.
                    if (selectPresonInfo is not null)
                    {
                        SelectPresonInfo = selectPresonInfo;
                    }
                }));
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        private DelegateCommand? _copyCmd;

        public DelegateCommand CopyCmd
        {
            get
            {
                return _copyCmd ??= new DelegateCommand(() =>
                {
                    // The cache is emptied first, so it holds only the latest copy.
                    InfosCache.PersonInfos.Clear();
                    PersonInfos.Where(c => c.IsSelected).ToList().ForEach(info =>
                    {
                        var tempinfo = new PersonInfoViewModel();
                        // Copies are stored, so later edits to the list do not alter what gets
                        // pasted.
                        info.CopyTo(tempinfo);
                        InfosCache.PersonInfos.Add(tempinfo);
                    });
                }, () => PersonInfos is not null && PersonInfos.Any(c => c.IsSelected));
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        private DelegateCommand? _pasteCmd;

        public DelegateCommand PasteCmd
        {
            get
            {
                return _pasteCmd ?? (_pasteCmd = new DelegateCommand(() =>
                {
                    // With an empty cache nothing is added and DataChanged is not raised.
                    if (InfosCache.PersonInfos is not null && InfosCache.PersonInfos.Count > 0)
                    {
                        InfosCache.PersonInfos.ForEach(info =>
                        {
                            // Each paste makes fresh copies, so pasting twice gives distinct
                            // entries.
                            var tempinfo = new PersonInfoViewModel();
                            info.CopyTo(tempinfo);
                            // Clears the flag on the pasted copy, so it starts out unselected.
                            tempinfo.IsSelected = false;
                            PersonInfos.Add(tempinfo);
                        });
                        DataChanged?.Invoke();
                    }
                }));
            }
        }

        /// <summary>
        /// Joins each entry's ToString, with "、" after every one. For entries giving "A" and "B"
        /// the result is "A、B、", and an empty list gives an empty string.
        /// </summary>
        private void updateDetails()
        {
            var result = new StringBuilder();
            foreach (var info in PersonInfos)
            {
                result.Append(info.ToString());
                result.Append("、");
            }
            PersonInfosStr = result.ToString();
        }
    }
}

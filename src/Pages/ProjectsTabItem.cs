/*
 * Implements the projects tab: a tree of projects and project groups, with a BOM entry grid and a
 * history grid that show data for the project selected in the tree. The constructor sets up both
 * grids and the tree; the tree fills itself when it is loaded, and every selection change reloads
 * both grids. Add, edit, duplicate and delete actions run through confirmation or form dialogs
 * whose button handlers write to the shared database context. After each save or delete attempt,
 * the tree and both grids are reloaded. Dialogs reuse the form, rule and name-list fields of this
 * class, so only the most recently opened edit dialog is wired to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Icons;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.ValidationRules;
using MCore.Workspace;
using MyParts.Model;
using MyParts.Model.Enums;

namespace MyParts.Pages
{
    public partial class ProjectsTabItem : MSimpleTabItem, System.ComponentModel.INotifyPropertyChanged
    {
        private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The CallerMemberName attribute fills in the calling property's name, so a setter can
        /// call this with no argument to notify the XAML bindings that use this instance as their
        /// DataContext.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Interface to the database.
        /// </summary>
        private DatabaseContext db;

        /// <summary>
        /// Top-level projects as returned by the last tree reload. They are bound as the tree's
        /// source and are read by EditProject for the default parent and the parent-group list. The
        /// field is null until the tree has been loaded.
        /// </summary>
        private List<Project> projects;
        /// <summary>
        /// Check projectname.
        /// </summary>
        private UniqueColumnRule uniqueRule;
        /// <summary>
        /// List of projects for verification.
        /// </summary>
        private readonly List<string> projectsForValidation = new List<string>();
        /// <summary>
        /// Form group for edit project view.
        /// </summary>
        private FormGroup projectFormGroup;

        /// <summary>
        /// Reference to Parent Project Form.
        /// </summary>
        private FormField parentFormField;
        /// <summary>
        /// Reference to Project Name FormField.
        /// </summary>
        private FormField nameFormField;

        /// <summary>
        /// Column title for bom entry grid.
        /// </summary>
        private string COLUMN_BOMENTRY_ID = StringUtil.GetResourceText("ColumnProjectBomEntryID");
        /// <summary>
        /// Column title for bom entry grid.
        /// </summary>
        private string COLUMN_BOMENTRY_QUANTITY = StringUtil.GetResourceText("ColumnProjectBomEntryQuantity");
        /// <summary>
        /// Column title for bom entry grid.
        /// </summary>
        private string COLUMN_BOMENTRY_COMPONENT = StringUtil.GetResourceText("ColumnProjectBomEntryComponent");
        /// <summary>
        /// Column title for bom entry grid.
        /// </summary>
        private string COLUMN_BOMENTRY_DESIGNATORS = StringUtil.GetResourceText("ColumnProjectBomEntryDesignators");
        /// <summary>
        /// Column title for bom entry grid.
        /// </summary>
        private string COLUMN_BOMENTRY_DESCRIPTION = StringUtil.GetResourceText("ColumnProjectBomEntryDescription");

        /// <summary>
        /// Column title for history grid.
        /// </summary>
        private string COLUMN_HISTORY_ID = StringUtil.GetResourceText("ColumnProjectHistoryID");
        /// <summary>
        /// Column title for history grid.
        /// </summary>
        private string COLUMN_HISTORY_EVENT_DATE = StringUtil.GetResourceText("ColumnProjectHistoryEventData");
        /// <summary>
        /// Column title for history grid.
        /// </summary>
        private string COLUMN_HISTORY_ENVEN_TYPE = StringUtil.GetResourceText("ColumnProjectHistoryEventType");
        /// <summary>
        /// Column title for history grid.
        /// </summary>
        private string COLUMN_HISTORY_DESCRIPTION = StringUtil.GetResourceText("ColumnProjectHistoryDescription");

        /// <summary>
        /// Constructor for projects tab item.
        /// </summary>
        public ProjectsTabItem()
        {
            // InitializeComponent must run first so that _rootLayout, the tree and both grids
            // exist before they are used below.
            InitializeComponent();

            // Bindings in the layout resolve against this instance, which is why this class raises
            // PropertyChanged.
            _rootLayout.DataContext = this;
            // All queries, adds, removes and saves on this page go through this one context
            // instance.
            db = DatabaseContext.Instance;

            // Column definitions are set up here, before any selection change can ask the grids to
            // load rows.
            InitProjectBomEntryGrid();
            InitProjectHistoryGrid();
            InitProjectsTreeView();
        }


        #region Project Tree
        private void InitProjectsTreeView()
        {
            Log.Debug("Init projects tree view.");

            // The tree is filled on Loaded rather than in the constructor, so the projects list
            // stays null until the control is shown.
            ProjectsTreeView.Loaded += delegate
            {
                ReloadProjectsTreeView();
            };
            // A selection change only refreshes the two grids; it does not reload the tree.
            ProjectsTreeView.SelectedItemChanged += delegate
            {
                ReloadProjectBomEntryGrid();
                ReloadProjectHistoryGrid();
            };

        }

        /// <summary>
        /// Reload project tree view.
        /// </summary>
        private void ReloadProjectsTreeView()
        {
            Log.Debug("Reload projects tree view.");

            // The list reference is replaced on each reload, so dialogs opened afterwards build
            // their parent list from the fresh objects.
            projects = PageUtil.ReloadProjectTreeView(db);
            ProjectsTreeView.ItemsSource = projects;
        }

        private void ProjectCard_Click(object sender, RoutedEventArgs e)
        {
            Log.Debug("Project card clicked.");

            // The clicked card's DataContext is the project it shows. Any other sender or context
            // gives null, and the click is ignored.
            Project project = (sender as MCard)?.DataContext as Project;
            if (project != null)
            {
                // Each flag is set and then announced explicitly so the bound tree item updates.
                // Expanding the parent makes the selected node visible.
                project.IsSelected = true;
                project.OnPropertyChanged("IsSelected");
                project.ParentProject.IsExpanded = true;
                project.ParentProject.OnPropertyChanged("IsExpanded");

                // Groups are also expanded, so clicking a group card reveals its children.
                if (project.IsGroup)
                {
                    project.IsExpanded = true;
                    project.OnPropertyChanged("IsExpanded");
                }
            }
        }
        #endregion

        #region Project Card Actions
        private void ButtonProjectAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new project button clicked.");

            // As in the other card actions, the target defaults to the tree selection, but a
            // context menu item's DataContext replaces it when the action comes from a menu.
            Project project = ProjectsTreeView.SelectedItem as Project;

            MContextMenuItem mi = sender as MContextMenuItem;
            if (mi != null)
            {
                project = mi.DataContext as Project;
            }

            // A new project has no stored identity yet, so its attachments go into a fresh
            // temporary subdirectory. EditProject renames that subdirectory after the save.
            string tempAttachmentSubdir = AssetManager.GetAttachmentTempSubdir();
            // Passing null as the project selects add mode. The selected or menu project is only a
            // parent candidate, and EditProject uses it only if it is a group.
            EditProject(null, project, false, null, tempAttachmentSubdir);
        }

        private void ButtonProjectEdit_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Edit project button clicked.");

            Project project = ProjectsTreeView.SelectedItem as Project;

            MContextMenuItem mi = sender as MContextMenuItem;
            if (mi != null)
            {
                project = mi.DataContext as Project;
            }

            // No temporary subdirectory is passed, so EditProject reads and writes the project's
            // own attachment subdirectory.
            EditProject(project, null);
        }

        private void ButtonProjectDelete_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Delete project button clicked.");

            Project project = ProjectsTreeView.SelectedItem as Project;

            MContextMenuItem mi = sender as MContextMenuItem;
            if (mi != null)
            {
                project = mi.DataContext as Project;
            }

            // Delete and duplicate do nothing when there is no target, whereas add and edit pass a
            // null target on to EditProject.
            if (project != null)
            {
                DeleteProject(project);
            }
        }

        private void ButtonProjectDuplicate_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Duplicate project button clicked.");

            Project project = ProjectsTreeView.SelectedItem as Project;

            MContextMenuItem mi = sender as MContextMenuItem;
            if (mi != null)
            {
                project = mi.DataContext as Project;
            }

            if (project != null)
            {
                DuplicateProject(project);
            }
        }

        /// <summary>
        /// Builds an unsaved copy and opens it in the edit dialog in duplicate mode; nothing is
        /// stored unless that dialog is saved. Child projects, BOM entries and history are not
        /// copied. For example, "Board" becomes "Board", a space and the resource suffix. The click
        /// handler uses the default false, so only the cover image file is copied, not the
        /// attachments.
        /// </summary>
        private void DuplicateProject(Project project, bool copyAttachments = false)
        {
            string newName = project.Name + StringUtil.STR_SPACE + StringUtil.GetResourceText("LabelProjectDuplicateAppendText");
            Project duplicate = new Project()
            {
                ParentProject = project.ParentProject,
                Name = newName,
                Description = project.Description,
                IsGroup = project.IsGroup,
                IsArchived = project.IsArchived,
                ProjectImageFileName = project.ProjectImageFileName,
                Note = project.Note
            };

            string currSubdir = AssetManager.GetProjectAttachmentSubdir(project);
            string tempSubdir = AssetManager.GetAttachmentTempSubdir();

            // The image keeps its file name in the temporary subdirectory, so the copied
            // ProjectImageFileName still points at a real file there.
            if (string.IsNullOrEmpty(project.ProjectImageFileName) == false)
            {
                AssetManager.DuplicateAttachment(AttachmentPlace.ProjectAttachment, currSubdir, tempSubdir,
                    project.ProjectImageFileName, project.ProjectImageFileName);
            }

            if (copyAttachments)
            {
                // The lifted comparison yields false when Attachments is null, so a null list is
                // treated like an empty one.
                if (project.Attachments?.Count > 0)
                {
                    Log.Info("Copy attachments: " + project.Attachments.Count);
                    // New attachment records are created so that the copy does not share
                    // attachment entities with the source.
                    duplicate.Attachments = new List<ProjectAttachment>();
                    foreach (ProjectAttachment att in project.Attachments)
                    {
                        ProjectAttachment attDupl = new ProjectAttachment()
                        {
                            Type = att.Type,
                            Name = att.Name,
                            FileName = att.FileName
                        };
                        duplicate.Attachments.Add(attDupl);

                        // Source and target file names are the same, because the copy keeps each
                        // attachment's FileName.
                        AssetManager.DuplicateAttachment(AttachmentPlace.ProjectAttachment, currSubdir, tempSubdir,
                            att.FileName, attDupl.FileName);
                    }
                }
            }

            // Because the duplicate is not null, EditProject ignores the parentProject argument;
            // the parent was already set on the copy. The source is passed so the CREATED history
            // entry can name it.
            EditProject(duplicate, project.ParentProject, true, project, tempSubdir);
        }

        /// <summary>
        /// Picks the confirmation text by kind: a plain project, an empty group, or a non-empty
        /// group together with its descendant count. The deletion itself runs only when the
        /// dialog's right button is pressed.
        /// </summary>
        private void DeleteProject(Project project)
        {
            string message;
            if (project.IsGroup)
            {
                project.DescendantProjects();
                // This counts the same DescendantProjects sequence that
                // RemoveProjectWithDescendants deletes, so the number shown matches the projects
                // removed besides the group itself.
                int descendantCount = project.DescendantProjects().Count();
                if (descendantCount == 0)
                {
                    message = StringUtil.GetFormattedResourceText("MessageProjectGroupDeleteEmptyConfirmation", project.Name);
                }
                else
                {
                    message = StringUtil.GetFormattedResourceText("MessageProjectGroupDeleteNotEmptyConfirmation", project.Name, descendantCount);
                }
            }
            else
            {
                message = StringUtil.GetFormattedResourceText("MessageProjectDeleteConfirmation", project.Name);
            }

            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(
                StringUtil.GetResourceText("TitleConfirmation"), message,
                StringUtil.GetResourceText("DialogButtonCancel"),
                StringUtil.GetResourceText("DialogButtonDelete"));
            // The delete button is given the attention style because the action removes data and
            // files.
            dialog.ButtonRightType = MButton.ButtonType.Attention;
            dialog.ButtonRightEvent += delegate
            {
                // The name is captured before removal so the toast can still show it once the
                // entity is gone.
                string tmpName = project.Name;
                try
                {
                    Log.Debug("Delete project: " + project.ComboName);

                    RemoveProjectWithDescendants(project);

                    // The dialog closes only on success; after an error it stays open and the
                    // error toast is shown.
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusProjectDeleted", tmpName);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusProjectDeleteUnsuccessful", tmpName);
                }

                // The reloads run after both success and failure, so the view reflects whatever
                // the database now holds.
                ReloadProjectsTreeView();
                ReloadProjectBomEntryGrid();
                ReloadProjectHistoryGrid();
            };
        }

        /// <summary>
        /// Remove the specified project and all of it's descendants. This includes assets and related
        /// attachments.
        /// </summary>
        /// <param name="itemToDelete">Project to remove.</param>
        private void RemoveProjectWithDescendants(Project itemToDelete)
        {
            // Works in two phases. First, for each project, its attachment files are removed and
            // its BOM entries are queued, then saved. Second, all the projects are removed and
            // saved. As a result, the BOM entry rows are gone before the projects they belong to
            // are deleted.
            IEnumerable<Project> descendants = itemToDelete.DescendantProjects();

            List<Project> removeProjectList = new List<Project>();
            // The target comes first and its descendants follow, and the same list feeds the final
            // RemoveRange.
            removeProjectList.Add(itemToDelete);
            removeProjectList.AddRange(descendants);

            foreach (Project item in removeProjectList)
            {
                Log.Debug("Remove project: " + item);
                Log.Debug("Remove all project attachment for project: " + item.Name);
                // Each project's attachments are removed from that project's own subdirectory, not
                // from the target's.
                PageUtil.RemoveAllProjectAttachments(item, AssetManager.GetProjectAttachmentSubdir(item));

                if (item.BomEntries?.Count > 0)
                {
                    Log.Debug("Remove project " + item.BomEntries.Count + " bom entries.");
                    db.ProjectBomEntries.RemoveRange(item.BomEntries);
                }
            }
            // The BOM entry deletions are committed here, before the projects themselves are
            // removed.
            db.SaveChanges();

            db.Projects.RemoveRange(removeProjectList);
            db.SaveChanges();
        }

        /// <summary>
        ///  Edit Project.
        /// </summary>
        /// <param name="project">project</param>
        /// <param name="parentProject">project</param>
        /// <param name="duplicateProject">project</param>
        /// <param name="duplicatedFrom">project</param>
        /// <param name="tempAttachmentSubdir">Temporary storage directory for newly added attachments.</param>
        private void EditProject(Project project, Project parentProject, bool duplicateProject = false, Project duplicatedFrom = null, string tempAttachmentSubdir = null)
        {
            // Runs in three modes: add (project is null), edit, and duplicate (an unsaved copy
            // with duplicateProject set). The root project gets a reduced form, and the save
            // handler writes the form back into the same project object.
            bool addProject = false;

            string title = StringUtil.GetResourceText("TitleEditProject");
            // This is evaluated before a new project is created. In add mode, project?.ProjectID
            // is null, so rootProject is false.
            bool rootProject = project?.ProjectID == Project.ROOT_PROJECT_ID;

            if (project == null)
            {
                project = new Project();
                if (parentProject == null)
                {
                    // When no parent was given, the first top-level project is tried. For example,
                    // adding while a plain project is selected passes that project, which is not a
                    // group, so no parent is preset and the required parent field must be filled
                    // in.
                    parentProject = projects?.FirstOrDefault();
                }
                if (parentProject?.IsGroup == true)
                {
                    project.ParentProject = parentProject;
                }
                addProject = true;
                title = StringUtil.GetResourceText("TitleAddNewProject");
            }
            else if (duplicateProject)
            {
                title = StringUtil.GetResourceText("TitleDuplicateProject");
            }

            // The previous image name and subdirectory are kept so the save handler can delete the
            // old file if the image field is cleared.
            string oldFileName = project.ProjectImageFileName;
            // For add and duplicate this is the temporary subdirectory; for edit it falls back to
            // the project's own subdirectory.
            string oldSubDir = tempAttachmentSubdir;
            if (string.IsNullOrEmpty(oldSubDir))
            {
                oldSubDir = AssetManager.GetProjectAttachmentSubdir(project);
            }

            // Base directory of the project image.
            string baseImageDir = null;
            // A base directory is only supplied when an image exists, so the form knows where to
            // find it.
            if (!string.IsNullOrEmpty(project.ProjectImageFileName))
            {
                baseImageDir = AssetManager.GetAttachmentFullPath(AttachmentPlace.ProjectAttachment, oldSubDir, "", false);
            }

            // A new form group is built on every call and stored in the shared field that the
            // parent-change handler validates.
            projectFormGroup = Dto2Model.CreateFormGroup(project);

            // Reference to Parent Project Form.
            parentFormField = projectFormGroup.Properties["ParentProjectForm"] as FormField;
            // The root project cannot be moved, so its parent selector is hidden and never wired.
            if (rootProject)
            {
                parentFormField.IsVisible = false;
            }
            else
            {
                // The recursion stops at the excluded project, so an edited group and its whole
                // subtree drop out of the list. This keeps a group from being placed under itself
                // or one of its own descendants.
                List<Project> parentGroups = GetProjectGroups(projects, project.ProjectID);
                parentFormField.ComboItemsSource = parentGroups;
                parentFormField.ComboDisplayMemberPath = "ComboName";
                parentFormField.ComboSelectedValuePath = "";
                parentFormField.IsRequired = true;
                // The field comes from the form group just created, so this handler is attached
                // once per dialog.
                parentFormField.FieldValueChanged += ParentFormField_FieldValueChanged;
                // Loads the names used for the uniqueness check, according to the parent that is
                // initially selected.
                GetNewProjectListForValidation(parentFormField);
            }

            // The current name is given to the rule. When the parent field is later edited, the
            // change handler sets CheckOriginalValue so that this name is checked too.
            uniqueRule = new UniqueColumnRule(projectsForValidation, null, project.Name);

            (projectFormGroup.Properties["Name"] as FormField).ValidationRules.Add(uniqueRule);
            // This field is kept so the parent-change handler can see whether a name has been
            // entered before it revalidates.
            nameFormField = projectFormGroup.Properties["Name"] as FormField;

            // Flags can be modified when no sub projects, no attachments and no project assets exists.
            bool editable = rootProject == false && (project.ChildProjects == null || project.ChildProjects.Count() == 0) &&
                                        (project.BomEntries == null || project.BomEntries.Count() == 0) &&
                                        (project.Attachments == null || project.Attachments.Count() == 0);
            // New projects can always change IsGroup. An existing project loses that ability if it
            // is the root or has children, BOM entries or attachments; for example, a project with
            // one BOM entry gets a read-only IsGroup field.
            if (addProject == false && editable == false)
            {
                (projectFormGroup.Properties["IsGroup"] as FormField).IsEditable = false;
            }
            FormField flagArchivedField = projectFormGroup.Properties["IsArchived"] as FormField;

            FormField imageFilenameFormField = projectFormGroup.Properties["ProjectImageFileName"] as FormField;
            FormField noteFormField = projectFormGroup.Properties["Note"] as FormField;

            // Root project
            if (rootProject)
            {
                // The root project only shows its basic fields, so the archive flag, image and
                // note are hidden.
                flagArchivedField.IsVisible = false;
                imageFilenameFormField.IsVisible = false;
                noteFormField.IsVisible = false;
            }

            // New or duplicated project
            if (addProject || duplicateProject)
            {
                // New and duplicated projects cannot be archived from this dialog.
                flagArchivedField.IsVisible = false;
            }
            // The note is shown only while IsGroup holds the false string, which means only for
            // non-group projects.
            projectFormGroup.AddVisibilityCondition("Note", "IsGroup", MCore.Model.FormElements.FormConditionOperator.Equal, new string[] { bool.FalseString });

            EditProjectForm content = new EditProjectForm(projectFormGroup)
            {
                ProjectImageBaseDir = baseImageDir
            };

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title,
                null,
                StringUtil.GetResourceText("DialogButtonCancel"),
                StringUtil.GetResourceText("DialogButtonSave"),
                content, null, 765);

            // The handler is async because saving a newly chosen image is awaited. A positive
            // Validate result means errors were found, so the dialog stays open and nothing is
            // written.
            dialog.ButtonRightEvent += async delegate
            {
                if (projectFormGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                try
                {
                    Log.Debug("Save new/edited project: " + project.Name);

                    // Form values are copied into the project first, because the image handling
                    // below reads the updated ProjectImageFileName.
                    Model2Dto.SetDto(project, projectFormGroup);

                    // A cleared image field deletes the previous file from the previous
                    // subdirectory.
                    if (string.IsNullOrEmpty(project.ProjectImageFileName))
                    {
                        AssetManager.RemoveAttachment(AttachmentPlace.ProjectAttachment, oldSubDir, oldFileName);
                    }
                    else if (MSelectImage.FILEPATH_CREATE_NEW.Equals(project.ProjectImageFileName))
                    {
                        // The marker value means the user picked a new image in the form. It is
                        // written under a fixed file name in the current subdirectory, so it takes
                        // the place of an earlier cover with that name.
                        project.ProjectImageFileName = "project_cover_image.jpg";
                        string imagePath = AssetManager.GetAttachmentFullPath(
                            AttachmentPlace.ProjectAttachment, oldSubDir, project.ProjectImageFileName, true);
                        await content.FormSelectProjectImage.SaveImageFile(imagePath);
                    }

                    // Marks the saved project as selected and walks the ParentProject chain
                    // upward, expanding every ancestor.
                    project.IsSelected = true;
                    Project selectedProjectParent = project.ParentProject;
                    while (selectedProjectParent != null)
                    {
                        selectedProjectParent.IsExpanded = true;
                        selectedProjectParent = selectedProjectParent.ParentProject;
                    }

                    if (addProject || duplicateProject)
                    {
                        // Added and duplicated projects start with one CREATED entry; a
                        // duplicate's entry names its source.
                        project.History = new List<ProjectHistory>
                        {
                            new ProjectHistory
                            {
                                EventType = ProjectHistoryEventType.CREATED,
                                EventDateLocal = DateTime.Now,
                                Description = duplicateProject ? "Duplicated from: " + duplicatedFrom.Name : "-",
                            }
                        };
                        // Only new and duplicated projects are added to the context; an edited
                        // project only gets a MODIFIED entry appended.
                        db.Projects.Add(project);
                    }
                    else
                    {
                        project.History.Add(new ProjectHistory
                        {
                            EventType = ProjectHistoryEventType.MODIFIED,
                            EventDateLocal = DateTime.Now,
                            Description = "-",
                        });
                    }

                    // The save happens before the subdirectory below is computed, so that
                    // subdirectory reflects the stored project.
                    db.SaveChanges();

                    // Rename attachment path to project id.
                    string newSubDir = AssetManager.GetProjectAttachmentSubdir(project);
                    // When editing, the old and new subdirectories match and nothing moves. After
                    // an add or duplicate, the temporary subdirectory is renamed to the project's
                    // own.
                    if (string.Equals(oldSubDir, newSubDir) == false)
                    {
                        AssetManager.RenameAttachmentSubdir(AttachmentPlace.ProjectAttachment,
                            oldSubDir, newSubDir);
                    }

                    // The dialog is closed only after everything above has succeeded; after an
                    // error it stays open.
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusProjectSaved", project.Name);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusProjectSaveUnsuccessful", project.Name);
                }

                // The tree and both grids are reloaded whether or not the save succeeded.
                ReloadProjectsTreeView();
                ReloadProjectBomEntryGrid();
                ReloadProjectHistoryGrid();
            };
        }

        /// <summary>
        /// Event Handler when value in the ParentForm combobox has changed. We update the projectlist
        /// for the validation of the project name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParentFormField_FieldValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            FormField formField = sender as FormField;
            // The name list is refilled for the newly chosen group, so the uniqueness check now
            // compares against that group's projects.
            GetNewProjectListForValidation(formField);

            if (parentFormField.IsEdited)
            {
                // After the user has changed the parent, the original name is checked as well, so
                // keeping the same name while moving the project is also checked against the new
                // group.
                uniqueRule.CheckOriginalValue = true;
            }

            // Revalidation only happens once a name has a value, so choosing a parent before
            // typing a name does not revalidate the form.
            if (nameFormField?.GetValue() != null)
            {
                projectFormGroup.Validate();
            }
        }

        /// <summary>
        /// Update list of projects for validation.
        /// </summary>
        /// <param name="formField">Formfield for selecting the project group</param>
        private void GetNewProjectListForValidation(FormField formField)
        {
            // When there is no field or no selected parent, 0 is used as the parent ID.
            List<string> projectsNewList = PageUtil.GetProjectListForValidation(db, formField?.GetValue()?.ProjectID ?? 0);
            // The list is cleared and refilled in place rather than replaced, because uniqueRule
            // holds this exact instance.
            projectsForValidation.Clear();
            projectsForValidation.AddRange(projectsNewList);
        }

        /// <summary>
        /// Get the projectgroups in a flat list but without an optional ProjectID.
        /// </summary>
        /// <param name="projects">List of projects in a tree structure.</param>
        /// <param name="currentProjectID">Current ProjectID</param>
        /// <returns></returns>
        private List<Project> GetProjectGroups(List<Project> projects, long currentProjectID)
        {
            List<Project> groups = new List<Project>();

            // The recursive helper fills the flat list in tree order, and the list is then sorted
            // by ComboName for the combo box.
            GetProjectGroups(projects, groups, currentProjectID);

            groups = groups.OrderBy(sl => sl.ComboName).ToList();

            return groups;
        }

        /// <summary>
        /// Recursion only goes into groups that are kept. For example, with groups Root &gt; A &gt;
        /// B, editing A yields only Root, because B is reached only through A.
        /// </summary>
        private void GetProjectGroups(ICollection<Project> projects, List<Project> groups, long currentProjectID)
        {
            foreach (Project project in projects)
            {
                if (project.IsGroup == true && project.ProjectID != currentProjectID)
                {
                    groups.Add(project);
                    if (project.ChildProjects != null)
                    {
                        GetProjectGroups(project.ChildProjects, groups, currentProjectID);
                    }
                }
            }
        }
        #endregion

        #region Project BOM and History tabs
        /// <summary>
        /// Init BOM entry grid.
        /// </summary>
        private void InitProjectBomEntryGrid()
        {
            Log.Debug("Init project BOM entry grid.");

            // The ID column is the only one created with false as the last argument.
            List<ColumnDef> columnDefs = new List<ColumnDef>
            {
                ColumnDef.Create(COLUMN_BOMENTRY_ID, typeof(ProjectBomEntry), "ProjectBomEntryID", false),
                ColumnDef.Create(COLUMN_BOMENTRY_QUANTITY, typeof(ProjectBomEntry), "Quantity", true),
                ColumnDef.Create(COLUMN_BOMENTRY_COMPONENT, typeof(ProjectBomEntry), "Component", true),
                ColumnDef.Create(COLUMN_BOMENTRY_DESIGNATORS, typeof(ProjectBomEntry), "Designators", true),
                ColumnDef.Create(COLUMN_BOMENTRY_DESCRIPTION, typeof(ProjectBomEntry), "Description", true),
            };

            ProjectBomEntryGrid.SetColumns(columnDefs, "");
            // Removing the handler before adding it guarantees a single subscription even if this
            // setup runs more than once.
            ProjectBomEntryGrid.RowDoubleClicked -= ProjectBomEntryGrid_RowDoubleClicked;
            ProjectBomEntryGrid.RowDoubleClicked += ProjectBomEntryGrid_RowDoubleClicked;
        }

        private void ProjectBomEntryGrid_RowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
            // A double-click only writes a log entry.
            Log.Info("Project bom entry row double clicked.");
        }

        /// <summary>
        /// Reload project BOM entry grid.
        /// </summary>
        private void ReloadProjectBomEntryGrid()
        {
            Log.Debug("Reload project part grid.");

            try
            {
                // The tree selection is read at reload time. Errors are shown as a toast instead
                // of escaping from the event handler.
                Project project = ProjectsTreeView.SelectedItem as Project;
                List<ProjectBomEntry> bomEntries = GetBomEntriesInProject(project);
                ProjectBomEntryGrid.SetFilterableRows(bomEntries);
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusProjectBomLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Get list of bom entries for the current project.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private List<ProjectBomEntry> GetBomEntriesInProject(Project project)
        {
            // A null selection and a group both yield an empty list, so groups show no BOM rows of
            // their own. Plain projects are queried by ProjectID and ordered by Component.
            List<ProjectBomEntry> bomEntries = new List<ProjectBomEntry>();
            if (project == null)
            {
                return bomEntries;
            }
            if (project.IsGroup == false)
            {
                bomEntries = db.ProjectBomEntries.Where(c => c.ProjectID == project.ProjectID)
                    .OrderBy(c => c.Component).ToList();
            }

            return bomEntries;
        }

        /// <summary>
        /// Init history grid.
        /// </summary>
        private void InitProjectHistoryGrid()
        {
            Log.Debug("Init project history grid.");

            List<ColumnDef> columnDefs = new List<ColumnDef>
            {
                ColumnDef.Create(COLUMN_HISTORY_ID, typeof(ProjectHistory), "ProjectHistoryID", false),
                ColumnDef.Create(COLUMN_HISTORY_EVENT_DATE, typeof(ProjectHistory), "EventDateLocal", true),
                ColumnDef.Create(COLUMN_HISTORY_ENVEN_TYPE, typeof(ProjectHistory), "EventType", true),
                ColumnDef.Create(COLUMN_HISTORY_DESCRIPTION, typeof(ProjectHistory), "Description", true),
            };

            ProjectHistoryGrid.SetColumns(columnDefs, "");
            // As with the BOM grid, this ensures the handler is attached only once.
            ProjectHistoryGrid.RowDoubleClicked -= ProjectHistoryGrid_RowDoubleClicked;
            ProjectHistoryGrid.RowDoubleClicked += ProjectHistoryGrid_RowDoubleClicked;
        }

        private void ProjectHistoryGrid_RowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
            Log.Info("Project history row double clicked.");
        }

        /// <summary>
        /// Reload project history grid.
        /// </summary>
        private void ReloadProjectHistoryGrid()
        {
            Log.Debug("Reload project history grid.");

            try
            {
                // Like the BOM reload, this uses the current tree selection and turns failures
                // into a toast.
                Project project = ProjectsTreeView.SelectedItem as Project;
                List<ProjectHistory> history = GetHistoryInProject(project);
                ProjectHistoryGrid.SetFilterableRows(history);
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusProjectHistoryLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Get list of history for the current project.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private List<ProjectHistory> GetHistoryInProject(Project project)
        {
            // Returns an empty list for no selection or a group. For a plain project, entries are
            // ordered by EventDateUtc, even though the grid shows EventDateLocal.
            List<ProjectHistory> history = new List<ProjectHistory>();
            if (project == null)
            {
                return history;
            }
            if (project.IsGroup == false)
            {
                history = db.ProjectHistories.Where(h => h.ProjectID == project.ProjectID)
                    .OrderBy(h => h.EventDateUtc).ToList();
            }

            return history;
        }
        #endregion
    }
}

namespace SonarThemeEditor.Forms
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraNavBar.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using SonarThemeEditor.Controls;
    using SonarThemeEditor.Properties;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public partial class SkinEditorForm : RibbonForm
    {
    
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinEditorForm));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem6 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem7 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.Skins.SkinPaddingEdges skinPaddingEdges1 = new DevExpress.Skins.SkinPaddingEdges();
            DevExpress.Skins.SkinPaddingEdges skinPaddingEdges2 = new DevExpress.Skins.SkinPaddingEdges();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.itemsGridControl = new DevExpress.XtraGrid.GridControl();
            this.itemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsWinExplorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.colCategory1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoryName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colApply1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.exitButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveSkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveSkinAsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.applySkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.applySkinPopupMenuBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.applySkinAndOpenSonarBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.importImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.newSkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.editImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openSkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.devExpressSkinGalleryBarItem = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.statusBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.preferencesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportImagePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.exportSkinnedImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportOriginalImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.importSkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportSkinBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.pastImageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.skinModifiedBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.restoreBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openSonarBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.lightAppearanceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.darkAppearanceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.setupWizardBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.versionBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.themePropertiesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportTemplateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.findColorBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.viewLayoutRibbonGalleryBarItem = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.filterColorsBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterImagesBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterUnthemedBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterThemedBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterToggleBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterAppliedbarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.revertBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.themeRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.imageRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.viewLayoutRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.appearanceRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.filterRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsTemplateRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.defaultToolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.skinTreeList = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.themeResourcePreviewGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.skinImagePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.originalResourcePreviewGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.originalImagePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.imagePropertiesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.imagePropertiesControl1 = new SonarThemeEditor.Controls.ImagePropertiesControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.itemsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colApply = new DevExpress.XtraGrid.Columns.GridColumn();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.skinExplorerNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.itemPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsWinExplorerView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportImagePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.themeResourcePreviewGroupControl)).BeginInit();
            this.themeResourcePreviewGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinImagePictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalResourcePreviewGroupControl)).BeginInit();
            this.originalResourcePreviewGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalImagePictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePropertiesGroupControl)).BeginInit();
            this.imagePropertiesGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl2
            // 
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.itemsGridControl);
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.SplitterPosition = 243;
            this.splitContainerControl2.ToolTipController = this.defaultToolTipController.DefaultController;
            // 
            // itemsGridControl
            // 
            this.itemsGridControl.DataSource = this.itemsBindingSource;
            resources.ApplyResources(this.itemsGridControl, "itemsGridControl");
            this.itemsGridControl.MainView = this.itemsWinExplorerView;
            this.itemsGridControl.MenuManager = this.ribbon;
            this.itemsGridControl.Name = "itemsGridControl";
            this.itemsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.itemsWinExplorerView,
            this.itemsGridView});
            // 
            // itemsBindingSource
            // 
            this.itemsBindingSource.DataSource = typeof(ThemeItemCollection);
            // 
            // itemsWinExplorerView
            // 
            this.itemsWinExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategory1,
            this.colCategoryName1,
            this.colResourceType1,
            this.colResourceID1,
            this.colResourceName1,
            this.colName1,
            this.colImage,
            this.colApply1});
            this.itemsWinExplorerView.ColumnSet.DescriptionColumn = this.colResourceName1;
            this.itemsWinExplorerView.ColumnSet.ExtraLargeImageColumn = this.colImage;
            this.itemsWinExplorerView.ColumnSet.LargeImageColumn = this.colImage;
            this.itemsWinExplorerView.ColumnSet.MediumImageColumn = this.colImage;
            this.itemsWinExplorerView.ColumnSet.SmallImageColumn = this.colImage;
            this.itemsWinExplorerView.ColumnSet.TextColumn = this.colName1;
            this.itemsWinExplorerView.GridControl = this.itemsGridControl;
            this.itemsWinExplorerView.Name = "itemsWinExplorerView";
            this.itemsWinExplorerView.OptionsBehavior.Editable = false;
            this.itemsWinExplorerView.OptionsBehavior.EnableSmoothScrolling = false;
            this.itemsWinExplorerView.OptionsSelection.AllowMarqueeSelection = true;
            this.itemsWinExplorerView.OptionsSelection.ItemSelectionMode = DevExpress.XtraGrid.Views.WinExplorer.IconItemSelectionMode.Press;
            this.itemsWinExplorerView.OptionsSelection.MultiSelect = true;
            this.itemsWinExplorerView.OptionsView.ImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
            this.itemsWinExplorerView.OptionsView.ItemHoverBordersShowMode = DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode.Auto;
            this.itemsWinExplorerView.OptionsView.ShowExpandCollapseButtons = true;
            this.itemsWinExplorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Large;
            this.itemsWinExplorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.itemsWinExplorerView.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.itemsWinExplorerView_ItemClick);
            this.itemsWinExplorerView.ItemDoubleClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemDoubleClickEventHandler(this.itemsWinExplorerView_ItemDoubleClick);
            this.itemsWinExplorerView.CustomDrawItem += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawItemEventHandler(this.itemsWinExplorerView_CustomDrawItem);
            this.itemsWinExplorerView.CustomDrawGroupItem += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawGroupItemEventHandler(this.itemsWinExplorerView_CustomDrawGroupItem);
            this.itemsWinExplorerView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.itemsWinExplorerView_SelectionChanged);
            this.itemsWinExplorerView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.itemsWinExplorerView_FocusedRowChanged);
            this.itemsWinExplorerView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.itemsWinExplorerView_CustomColumnSort);
            this.itemsWinExplorerView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.itemsWinExplorerView_CustomUnboundColumnData);
            // 
            // colCategory1
            // 
            this.colCategory1.FieldName = "Category";
            this.colCategory1.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colCategory1.Name = "colCategory1";
            this.colCategory1.OptionsColumn.ReadOnly = true;
            this.colCategory1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            resources.ApplyResources(this.colCategory1, "colCategory1");
            // 
            // colCategoryName1
            // 
            this.colCategoryName1.FieldName = "CategoryName";
            this.colCategoryName1.Name = "colCategoryName1";
            this.colCategoryName1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colCategoryName1, "colCategoryName1");
            // 
            // colResourceType1
            // 
            this.colResourceType1.FieldName = "ResourceType";
            this.colResourceType1.Name = "colResourceType1";
            this.colResourceType1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceType1, "colResourceType1");
            // 
            // colResourceID1
            // 
            this.colResourceID1.FieldName = "ResourceID";
            this.colResourceID1.Name = "colResourceID1";
            this.colResourceID1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceID1, "colResourceID1");
            // 
            // colResourceName1
            // 
            this.colResourceName1.FieldName = "ResourceName";
            this.colResourceName1.Name = "colResourceName1";
            this.colResourceName1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceName1, "colResourceName1");
            // 
            // colName1
            // 
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colName1, "colName1");
            // 
            // colImage
            // 
            this.colImage.FieldName = "Resource";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.ReadOnly = true;
            this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            resources.ApplyResources(this.colImage, "colImage");
            // 
            // colApply1
            // 
            this.colApply1.FieldName = "Apply";
            this.colApply1.Name = "colApply1";
            resources.ApplyResources(this.colApply1, "colApply1");
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.applySkinBarButtonItem,
            this.saveSkinBarButtonItem,
            this.removeImageBarButtonItem,
            this.importImageBarButtonItem,
            this.newSkinBarButtonItem,
            this.editImageBarButtonItem,
            this.addImageBarButtonItem,
            this.openSkinBarButtonItem,
            this.devExpressSkinGalleryBarItem,
            this.statusBarStaticItem,
            this.preferencesBarButtonItem,
            this.exportImageBarButtonItem,
            this.importSkinBarButtonItem,
            this.exportSkinBarButtonItem,
            this.copyImageBarButtonItem,
            this.pastImageBarButtonItem,
            this.skinModifiedBarStaticItem,
            this.restoreBarButtonItem,
            this.saveSkinAsBarButtonItem,
            this.openSonarBarButtonItem,
            this.applySkinAndOpenSonarBarButtonItem,
            this.applySkinPopupMenuBarButtonItem,
            this.lightAppearanceBarButtonItem,
            this.darkAppearanceBarButtonItem,
            this.exportOriginalImageBarButtonItem,
            this.exportSkinnedImageBarButtonItem,
            this.setupWizardBarButtonItem,
            this.versionBarStaticItem,
            this.themePropertiesBarButtonItem,
            this.exportTemplateBarButtonItem,
            this.findColorBarButtonItem,
            this.viewLayoutRibbonGalleryBarItem,
            this.filterColorsBarCheckItem,
            this.filterImagesBarCheckItem,
            this.filterUnthemedBarCheckItem,
            this.filterThemedBarCheckItem,
            this.filterToggleBarCheckItem,
            this.filterAppliedbarStaticItem,
            this.helpBarButtonItem,
            this.revertBarButtonItem});
            this.ribbon.MaxItemId = 2;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageHeaderItemLinks.Add(this.ribbon.ExpandCollapseItem);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage,
            this.viewRibbonPage,
            this.ribbonPage2});
            this.ribbon.QuickToolbarItemLinks.Add(this.saveSkinBarButtonItem);
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1,
            this.repositoryItemProgressBar1,
            this.repositoryItemMarqueeProgressBar1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbon.ToolTipController = this.defaultToolTipController.DefaultController;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.AllowRibbonQATMenu = false;
            this.applicationMenu1.BottomPaneControlContainer = this.popupControlContainer1;
            this.applicationMenu1.ItemLinks.Add(this.saveSkinBarButtonItem);
            this.applicationMenu1.ItemLinks.Add(this.saveSkinAsBarButtonItem);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbon;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.exitButton);
            resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Ribbon = this.ribbon;
            this.defaultToolTipController.SetAllowHtmlText(this.popupControlContainer1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("popupControlContainer1.AllowHtmlText"))));
            // 
            // exitButton
            // 
            this.exitButton.Image = global::SonarThemeEditor.Properties.Resources.Delete_16;
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // saveSkinBarButtonItem
            // 
            resources.ApplyResources(this.saveSkinBarButtonItem, "saveSkinBarButtonItem");
            this.saveSkinBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.base_floppydisk_32;
            this.saveSkinBarButtonItem.Id = 2;
            this.saveSkinBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.saveSkinBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.base_floppydisk_32;
            this.saveSkinBarButtonItem.Name = "saveSkinBarButtonItem";
            this.saveSkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveSkinBarButtonItem_ItemClick);
            // 
            // saveSkinAsBarButtonItem
            // 
            resources.ApplyResources(this.saveSkinAsBarButtonItem, "saveSkinAsBarButtonItem");
            this.saveSkinAsBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.SaveAs_16;
            this.saveSkinAsBarButtonItem.Id = 48;
            this.saveSkinAsBarButtonItem.Name = "saveSkinAsBarButtonItem";
            this.saveSkinAsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveSkinAsBarButtonItem_ItemClick);
            // 
            // applySkinBarButtonItem
            // 
            this.applySkinBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.applySkinBarButtonItem, "applySkinBarButtonItem");
            this.applySkinBarButtonItem.DropDownControl = this.popupMenu1;
            this.applySkinBarButtonItem.Id = 1;
            this.applySkinBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.X1Plus_32;
            this.applySkinBarButtonItem.Name = "applySkinBarButtonItem";
            this.applySkinBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.applySkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.applySkinBarButtonItem_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.applySkinPopupMenuBarButtonItem);
            this.popupMenu1.ItemLinks.Add(this.applySkinAndOpenSonarBarButtonItem);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // applySkinPopupMenuBarButtonItem
            // 
            resources.ApplyResources(this.applySkinPopupMenuBarButtonItem, "applySkinPopupMenuBarButtonItem");
            this.applySkinPopupMenuBarButtonItem.Id = 51;
            this.applySkinPopupMenuBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.X1Plus_32;
            this.applySkinPopupMenuBarButtonItem.Name = "applySkinPopupMenuBarButtonItem";
            this.applySkinPopupMenuBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.applySkinBarButtonItem_ItemClick);
            // 
            // applySkinAndOpenSonarBarButtonItem
            // 
            resources.ApplyResources(this.applySkinAndOpenSonarBarButtonItem, "applySkinAndOpenSonarBarButtonItem");
            this.applySkinAndOpenSonarBarButtonItem.Id = 50;
            this.applySkinAndOpenSonarBarButtonItem.Name = "applySkinAndOpenSonarBarButtonItem";
            this.applySkinAndOpenSonarBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.applySkinAndOpenSonarBarButtonItem_ItemClick);
            // 
            // removeImageBarButtonItem
            // 
            resources.ApplyResources(this.removeImageBarButtonItem, "removeImageBarButtonItem");
            this.removeImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.Delete_16;
            this.removeImageBarButtonItem.Id = 3;
            this.removeImageBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.delete;
            this.removeImageBarButtonItem.Name = "removeImageBarButtonItem";
            this.removeImageBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.removeImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeImageBarButtonItem_ItemClick);
            // 
            // importImageBarButtonItem
            // 
            resources.ApplyResources(this.importImageBarButtonItem, "importImageBarButtonItem");
            this.importImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.ImportImage_16;
            this.importImageBarButtonItem.Id = 5;
            this.importImageBarButtonItem.Name = "importImageBarButtonItem";
            this.importImageBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.importImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importImageBarButtonItem_ItemClick);
            // 
            // newSkinBarButtonItem
            // 
            resources.ApplyResources(this.newSkinBarButtonItem, "newSkinBarButtonItem");
            this.newSkinBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.NewDocument_32x32;
            this.newSkinBarButtonItem.Id = 7;
            this.newSkinBarButtonItem.LargeGlyph = Resources.NewSkin_32;
            this.newSkinBarButtonItem.Name = "newSkinBarButtonItem";
            this.newSkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newSkinBarButtonItem_ItemClick);
            // 
            // editImageBarButtonItem
            // 
            resources.ApplyResources(this.editImageBarButtonItem, "editImageBarButtonItem");
            this.editImageBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("editImageBarButtonItem.Glyph")));
            this.editImageBarButtonItem.Id = 11;
            this.editImageBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("editImageBarButtonItem.LargeGlyph")));
            this.editImageBarButtonItem.Name = "editImageBarButtonItem";
            this.editImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editImageBarButtonItem_ItemClick);
            // 
            // addImageBarButtonItem
            // 
            resources.ApplyResources(this.addImageBarButtonItem, "addImageBarButtonItem");
            this.addImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.PlusGreen_16;
            this.addImageBarButtonItem.Id = 24;
            this.addImageBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.PlusGreen_32;
            this.addImageBarButtonItem.Name = "addImageBarButtonItem";
            this.addImageBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.addImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addImageButton_ItemClick);
            // 
            // openSkinBarButtonItem
            // 
            resources.ApplyResources(this.openSkinBarButtonItem, "openSkinBarButtonItem");
            this.openSkinBarButtonItem.Id = 25;
            this.openSkinBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.OpenSkin_321;
            this.openSkinBarButtonItem.Name = "openSkinBarButtonItem";
            this.openSkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openSkinBarButtonItem_ItemClick);
            // 
            // devExpressSkinGalleryBarItem
            // 
            this.devExpressSkinGalleryBarItem.Id = 30;
            this.devExpressSkinGalleryBarItem.Name = "devExpressSkinGalleryBarItem";
            this.devExpressSkinGalleryBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.devExpressSkinGalleryBarItem.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.ribbonGalleryBarItem1_GalleryItemClick);
            // 
            // statusBarStaticItem
            // 
            this.statusBarStaticItem.Id = 31;
            this.statusBarStaticItem.Name = "statusBarStaticItem";
            this.statusBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // preferencesBarButtonItem
            // 
            resources.ApplyResources(this.preferencesBarButtonItem, "preferencesBarButtonItem");
            this.preferencesBarButtonItem.Id = 33;
            this.preferencesBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.Preferences_32;
            this.preferencesBarButtonItem.Name = "preferencesBarButtonItem";
            this.preferencesBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.preferencesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.preferencesBarButtonItem_ItemClick);
            // 
            // exportImageBarButtonItem
            // 
            this.exportImageBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.exportImageBarButtonItem, "exportImageBarButtonItem");
            this.exportImageBarButtonItem.DropDownControl = this.exportImagePopupMenu;
            this.exportImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.ExportImage_16;
            this.exportImageBarButtonItem.Id = 34;
            this.exportImageBarButtonItem.Name = "exportImageBarButtonItem";
            this.exportImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportImageBarButtonItem_ItemClick);
            // 
            // exportImagePopupMenu
            // 
            this.exportImagePopupMenu.ItemLinks.Add(this.exportSkinnedImageBarButtonItem);
            this.exportImagePopupMenu.ItemLinks.Add(this.exportOriginalImageBarButtonItem);
            this.exportImagePopupMenu.Name = "exportImagePopupMenu";
            this.exportImagePopupMenu.Ribbon = this.ribbon;
            // 
            // exportSkinnedImageBarButtonItem
            // 
            resources.ApplyResources(this.exportSkinnedImageBarButtonItem, "exportSkinnedImageBarButtonItem");
            this.exportSkinnedImageBarButtonItem.Id = 55;
            this.exportSkinnedImageBarButtonItem.Name = "exportSkinnedImageBarButtonItem";
            this.exportSkinnedImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportSkinnedImageBarButtonItem_ItemClick);
            // 
            // exportOriginalImageBarButtonItem
            // 
            resources.ApplyResources(this.exportOriginalImageBarButtonItem, "exportOriginalImageBarButtonItem");
            this.exportOriginalImageBarButtonItem.Id = 54;
            this.exportOriginalImageBarButtonItem.Name = "exportOriginalImageBarButtonItem";
            this.exportOriginalImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportOriginalImageBarButtonItem_ItemClick);
            // 
            // importSkinBarButtonItem
            // 
            resources.ApplyResources(this.importSkinBarButtonItem, "importSkinBarButtonItem");
            this.importSkinBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.ImportSkin_16;
            this.importSkinBarButtonItem.Id = 35;
            this.importSkinBarButtonItem.Name = "importSkinBarButtonItem";
            this.importSkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importSkinBarButtonItem_ItemClick);
            // 
            // exportSkinBarButtonItem
            // 
            resources.ApplyResources(this.exportSkinBarButtonItem, "exportSkinBarButtonItem");
            this.exportSkinBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.ExportSkin_16;
            this.exportSkinBarButtonItem.Id = 36;
            this.exportSkinBarButtonItem.Name = "exportSkinBarButtonItem";
            this.exportSkinBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.exportSkinBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportSkinBarButtonItem_ItemClick);
            // 
            // copyImageBarButtonItem
            // 
            resources.ApplyResources(this.copyImageBarButtonItem, "copyImageBarButtonItem");
            this.copyImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.CopyHS;
            this.copyImageBarButtonItem.Id = 37;
            this.copyImageBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.copyImageBarButtonItem.Name = "copyImageBarButtonItem";
            this.copyImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyImageBarButtonItem_ItemClick);
            // 
            // pastImageBarButtonItem
            // 
            resources.ApplyResources(this.pastImageBarButtonItem, "pastImageBarButtonItem");
            this.pastImageBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.PasteHS;
            this.pastImageBarButtonItem.Id = 38;
            this.pastImageBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.pastImageBarButtonItem.Name = "pastImageBarButtonItem";
            this.pastImageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteImageBarButtonItem_ItemClick);
            // 
            // skinModifiedBarStaticItem
            // 
            resources.ApplyResources(this.skinModifiedBarStaticItem, "skinModifiedBarStaticItem");
            this.skinModifiedBarStaticItem.Glyph = global::SonarThemeEditor.Properties.Resources.Information_16;
            this.skinModifiedBarStaticItem.Id = 41;
            this.skinModifiedBarStaticItem.Name = "skinModifiedBarStaticItem";
            this.skinModifiedBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.skinModifiedBarStaticItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // restoreBarButtonItem
            // 
            resources.ApplyResources(this.restoreBarButtonItem, "restoreBarButtonItem");
            this.restoreBarButtonItem.Id = 47;
            this.restoreBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.Restore_32;
            this.restoreBarButtonItem.Name = "restoreBarButtonItem";
            this.restoreBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.restoreBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.restoreBarButtonItem_ItemClick);
            // 
            // openSonarBarButtonItem
            // 
            resources.ApplyResources(this.openSonarBarButtonItem, "openSonarBarButtonItem");
            this.openSonarBarButtonItem.Id = 49;
            this.openSonarBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.SONAR;
            this.openSonarBarButtonItem.Name = "openSonarBarButtonItem";
            this.openSonarBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openSonarBarButtonItem_ItemClick);
            // 
            // lightAppearanceBarButtonItem
            // 
            this.lightAppearanceBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.lightAppearanceBarButtonItem, "lightAppearanceBarButtonItem");
            this.lightAppearanceBarButtonItem.Glyph = Resources.LightColorScheme_32;
            this.lightAppearanceBarButtonItem.GroupIndex = 1;
            this.lightAppearanceBarButtonItem.Id = 52;
            this.lightAppearanceBarButtonItem.Name = "lightAppearanceBarButtonItem";
            this.lightAppearanceBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.lightAppearanceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lightAppearanceBarButtonItem_ItemClick);
            // 
            // darkAppearanceBarButtonItem
            // 
            this.darkAppearanceBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.darkAppearanceBarButtonItem, "darkAppearanceBarButtonItem");
            this.darkAppearanceBarButtonItem.Down = true;
            this.darkAppearanceBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.DarkColorScheme_32;
            this.darkAppearanceBarButtonItem.GroupIndex = 1;
            this.darkAppearanceBarButtonItem.Id = 53;
            this.darkAppearanceBarButtonItem.Name = "darkAppearanceBarButtonItem";
            this.darkAppearanceBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.darkAppearanceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.darkAppearanceBarButtonItem_ItemClick);
            // 
            // setupWizardBarButtonItem
            // 
            resources.ApplyResources(this.setupWizardBarButtonItem, "setupWizardBarButtonItem");
            this.setupWizardBarButtonItem.Id = 56;
            this.setupWizardBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.SetupWizard_32;
            this.setupWizardBarButtonItem.Name = "setupWizardBarButtonItem";
            this.setupWizardBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setupWizardBarButtonItem_ItemClick);
            // 
            // versionBarStaticItem
            // 
            this.versionBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.versionBarStaticItem, "versionBarStaticItem");
            this.versionBarStaticItem.Id = 58;
            this.versionBarStaticItem.Name = "versionBarStaticItem";
            this.versionBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // themePropertiesBarButtonItem
            // 
            resources.ApplyResources(this.themePropertiesBarButtonItem, "themePropertiesBarButtonItem");
            this.themePropertiesBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("themePropertiesBarButtonItem.Glyph")));
            this.themePropertiesBarButtonItem.Id = 60;
            this.themePropertiesBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("themePropertiesBarButtonItem.LargeGlyph")));
            this.themePropertiesBarButtonItem.Name = "themePropertiesBarButtonItem";
            this.themePropertiesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.themePropertiesBarButtonItem_ItemClick);
            // 
            // exportTemplateBarButtonItem
            // 
            resources.ApplyResources(this.exportTemplateBarButtonItem, "exportTemplateBarButtonItem");
            this.exportTemplateBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("exportTemplateBarButtonItem.Glyph")));
            this.exportTemplateBarButtonItem.Id = 61;
            this.exportTemplateBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("exportTemplateBarButtonItem.LargeGlyph")));
            this.exportTemplateBarButtonItem.Name = "exportTemplateBarButtonItem";
            this.exportTemplateBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportTemplateBarButtonItem_ItemClick);
            // 
            // findColorBarButtonItem
            // 
            resources.ApplyResources(this.findColorBarButtonItem, "findColorBarButtonItem");
            this.findColorBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("findColorBarButtonItem.Glyph")));
            this.findColorBarButtonItem.Id = 62;
            this.findColorBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("findColorBarButtonItem.LargeGlyph")));
            this.findColorBarButtonItem.Name = "findColorBarButtonItem";
            this.findColorBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.findColorBarButtonItem_ItemClick);
            // 
            // viewLayoutRibbonGalleryBarItem
            // 
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Disabled.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Disabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.viewLayoutRibbonGalleryBarItem.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.viewLayoutRibbonGalleryBarItem.Gallery.ColumnCount = 3;
            this.viewLayoutRibbonGalleryBarItem.Gallery.DrawImageBackground = false;
            resources.ApplyResources(galleryItem1, "galleryItem1");
            galleryItem1.Image = global::SonarThemeEditor.Properties.Resources.ExtraLarge;
            galleryItem1.Value = "ExtraLarge";
            resources.ApplyResources(galleryItem2, "galleryItem2");
            galleryItem2.Image = global::SonarThemeEditor.Properties.Resources.Large;
            galleryItem2.Value = "Large";
            resources.ApplyResources(galleryItem3, "galleryItem3");
            galleryItem3.Image = global::SonarThemeEditor.Properties.Resources.Medium;
            galleryItem3.Value = "Medium";
            resources.ApplyResources(galleryItem4, "galleryItem4");
            galleryItem4.Image = global::SonarThemeEditor.Properties.Resources.Small;
            galleryItem4.Value = "Small";
            resources.ApplyResources(galleryItem5, "galleryItem5");
            galleryItem5.Image = global::SonarThemeEditor.Properties.Resources.List;
            galleryItem5.Value = "List";
            resources.ApplyResources(galleryItem6, "galleryItem6");
            galleryItem6.Image = global::SonarThemeEditor.Properties.Resources.Tiles;
            galleryItem6.Value = "Tiles";
            resources.ApplyResources(galleryItem7, "galleryItem7");
            galleryItem7.Checked = true;
            galleryItem7.Image = global::SonarThemeEditor.Properties.Resources.Content;
            galleryItem7.Value = "Content";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4,
            galleryItem5,
            galleryItem6,
            galleryItem7});
            this.viewLayoutRibbonGalleryBarItem.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.viewLayoutRibbonGalleryBarItem.Gallery.ImageSize = new System.Drawing.Size(18, 18);
            this.viewLayoutRibbonGalleryBarItem.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleRadio;
            this.viewLayoutRibbonGalleryBarItem.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            skinPaddingEdges1.Bottom = -3;
            skinPaddingEdges1.Top = -3;
            this.viewLayoutRibbonGalleryBarItem.Gallery.ItemImagePadding = skinPaddingEdges1;
            skinPaddingEdges2.Bottom = -1;
            skinPaddingEdges2.Top = -1;
            this.viewLayoutRibbonGalleryBarItem.Gallery.ItemTextPadding = skinPaddingEdges2;
            this.viewLayoutRibbonGalleryBarItem.Gallery.ShowItemText = true;
            this.viewLayoutRibbonGalleryBarItem.Id = 63;
            this.viewLayoutRibbonGalleryBarItem.Name = "viewLayoutRibbonGalleryBarItem";
            this.viewLayoutRibbonGalleryBarItem.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.viewLayoutRibbonGalleryBarItem_GalleryItemClick);
            // 
            // filterColorsBarCheckItem
            // 
            this.filterColorsBarCheckItem.AllowAllUp = true;
            resources.ApplyResources(this.filterColorsBarCheckItem, "filterColorsBarCheckItem");
            this.filterColorsBarCheckItem.Glyph = global::SonarThemeEditor.Properties.Resources.Filter_Colors_16;
            this.filterColorsBarCheckItem.GroupIndex = 2;
            this.filterColorsBarCheckItem.Id = 64;
            this.filterColorsBarCheckItem.Name = "filterColorsBarCheckItem";
            this.filterColorsBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterBarCheckItem_CheckedChanged);
            // 
            // filterImagesBarCheckItem
            // 
            this.filterImagesBarCheckItem.AllowAllUp = true;
            resources.ApplyResources(this.filterImagesBarCheckItem, "filterImagesBarCheckItem");
            this.filterImagesBarCheckItem.Glyph = global::SonarThemeEditor.Properties.Resources.Filter_Images_16;
            this.filterImagesBarCheckItem.GroupIndex = 2;
            this.filterImagesBarCheckItem.Id = 65;
            this.filterImagesBarCheckItem.Name = "filterImagesBarCheckItem";
            this.filterImagesBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterBarCheckItem_CheckedChanged);
            // 
            // filterUnthemedBarCheckItem
            // 
            this.filterUnthemedBarCheckItem.AllowAllUp = true;
            resources.ApplyResources(this.filterUnthemedBarCheckItem, "filterUnthemedBarCheckItem");
            this.filterUnthemedBarCheckItem.Glyph = global::SonarThemeEditor.Properties.Resources.Filter_Unmodified_16;
            this.filterUnthemedBarCheckItem.GroupIndex = 3;
            this.filterUnthemedBarCheckItem.Id = 66;
            this.filterUnthemedBarCheckItem.Name = "filterUnthemedBarCheckItem";
            this.filterUnthemedBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterBarCheckItem_CheckedChanged);
            // 
            // filterThemedBarCheckItem
            // 
            this.filterThemedBarCheckItem.AllowAllUp = true;
            resources.ApplyResources(this.filterThemedBarCheckItem, "filterThemedBarCheckItem");
            this.filterThemedBarCheckItem.Glyph = global::SonarThemeEditor.Properties.Resources.Filter_Themed_16;
            this.filterThemedBarCheckItem.GroupIndex = 3;
            this.filterThemedBarCheckItem.Id = 67;
            this.filterThemedBarCheckItem.Name = "filterThemedBarCheckItem";
            this.filterThemedBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterBarCheckItem_CheckedChanged);
            // 
            // filterToggleBarCheckItem
            // 
            resources.ApplyResources(this.filterToggleBarCheckItem, "filterToggleBarCheckItem");
            this.filterToggleBarCheckItem.Enabled = false;
            this.filterToggleBarCheckItem.Id = 69;
            this.filterToggleBarCheckItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.masterfilter_32x32;
            this.filterToggleBarCheckItem.Name = "filterToggleBarCheckItem";
            this.filterToggleBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.filterBarCheckItem_CheckedChanged);
            // 
            // filterAppliedbarStaticItem
            // 
            this.filterAppliedbarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.filterAppliedbarStaticItem, "filterAppliedbarStaticItem");
            this.filterAppliedbarStaticItem.Glyph = global::SonarThemeEditor.Properties.Resources.masterfilter_16x16;
            this.filterAppliedbarStaticItem.Id = 70;
            this.filterAppliedbarStaticItem.Name = "filterAppliedbarStaticItem";
            this.filterAppliedbarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // helpBarButtonItem
            // 
            resources.ApplyResources(this.helpBarButtonItem, "helpBarButtonItem");
            this.helpBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.index_16x16;
            this.helpBarButtonItem.Id = 71;
            this.helpBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.helpBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.index_32x32;
            this.helpBarButtonItem.Name = "helpBarButtonItem";
            this.helpBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpBarButtonItem_ItemClick);
            // 
            // revertBarButtonItem
            // 
            resources.ApplyResources(this.revertBarButtonItem, "revertBarButtonItem");
            this.revertBarButtonItem.Glyph = global::SonarThemeEditor.Properties.Resources.historyitem_16x16;
            this.revertBarButtonItem.Id = 1;
            this.revertBarButtonItem.LargeGlyph = global::SonarThemeEditor.Properties.Resources.historyitem_32x32;
            this.revertBarButtonItem.Name = "revertBarButtonItem";
            this.revertBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.revertBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.revertBarButtonItem_ItemClick);
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.themeRibbonPageGroup,
            this.imageRibbonPageGroup,
            this.ribbonPageGroup3,
            this.helpRibbonPageGroup});
            this.homeRibbonPage.Name = "homeRibbonPage";
            resources.ApplyResources(this.homeRibbonPage, "homeRibbonPage");
            // 
            // themeRibbonPageGroup
            // 
            this.themeRibbonPageGroup.ItemLinks.Add(this.newSkinBarButtonItem);
            this.themeRibbonPageGroup.ItemLinks.Add(this.openSkinBarButtonItem);
            this.themeRibbonPageGroup.ItemLinks.Add(this.saveSkinBarButtonItem, true);
            this.themeRibbonPageGroup.ItemLinks.Add(this.saveSkinAsBarButtonItem, true);
            this.themeRibbonPageGroup.ItemLinks.Add(this.revertBarButtonItem);
            this.themeRibbonPageGroup.ItemLinks.Add(this.importSkinBarButtonItem, true);
            this.themeRibbonPageGroup.ItemLinks.Add(this.exportSkinBarButtonItem);
            this.themeRibbonPageGroup.ItemLinks.Add(this.themePropertiesBarButtonItem, true);
            this.themeRibbonPageGroup.Name = "themeRibbonPageGroup";
            this.themeRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.themeRibbonPageGroup, "themeRibbonPageGroup");
            // 
            // imageRibbonPageGroup
            // 
            this.imageRibbonPageGroup.ItemLinks.Add(this.editImageBarButtonItem, true);
            this.imageRibbonPageGroup.ItemLinks.Add(this.addImageBarButtonItem, false, "", "", true);
            this.imageRibbonPageGroup.ItemLinks.Add(this.removeImageBarButtonItem, false, "", "", true);
            this.imageRibbonPageGroup.ItemLinks.Add(this.copyImageBarButtonItem, true);
            this.imageRibbonPageGroup.ItemLinks.Add(this.pastImageBarButtonItem);
            this.imageRibbonPageGroup.ItemLinks.Add(this.importImageBarButtonItem, true);
            this.imageRibbonPageGroup.ItemLinks.Add(this.exportImageBarButtonItem);
            this.imageRibbonPageGroup.Name = "imageRibbonPageGroup";
            this.imageRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.imageRibbonPageGroup, "imageRibbonPageGroup");
            this.imageRibbonPageGroup.Visible = false;
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.AllowTextClipping = false;
            this.ribbonPageGroup3.ItemLinks.Add(this.openSonarBarButtonItem, true);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // helpRibbonPageGroup
            // 
            this.helpRibbonPageGroup.ItemLinks.Add(this.helpBarButtonItem);
            this.helpRibbonPageGroup.Name = "helpRibbonPageGroup";
            this.helpRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.helpRibbonPageGroup, "helpRibbonPageGroup");
            // 
            // viewRibbonPage
            // 
            this.viewRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.viewLayoutRibbonPageGroup,
            this.appearanceRibbonPageGroup,
            this.filterRibbonPageGroup});
            this.viewRibbonPage.Name = "viewRibbonPage";
            resources.ApplyResources(this.viewRibbonPage, "viewRibbonPage");
            // 
            // viewLayoutRibbonPageGroup
            // 
            this.viewLayoutRibbonPageGroup.ItemLinks.Add(this.viewLayoutRibbonGalleryBarItem);
            this.viewLayoutRibbonPageGroup.Name = "viewLayoutRibbonPageGroup";
            this.viewLayoutRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.viewLayoutRibbonPageGroup, "viewLayoutRibbonPageGroup");
            // 
            // appearanceRibbonPageGroup
            // 
            this.appearanceRibbonPageGroup.AllowTextClipping = false;
            this.appearanceRibbonPageGroup.ItemLinks.Add(this.devExpressSkinGalleryBarItem);
            this.appearanceRibbonPageGroup.ItemLinks.Add(this.darkAppearanceBarButtonItem, true);
            this.appearanceRibbonPageGroup.ItemLinks.Add(this.lightAppearanceBarButtonItem);
            this.appearanceRibbonPageGroup.Name = "appearanceRibbonPageGroup";
            this.appearanceRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.appearanceRibbonPageGroup, "appearanceRibbonPageGroup");
            // 
            // filterRibbonPageGroup
            // 
            this.filterRibbonPageGroup.ItemLinks.Add(this.filterColorsBarCheckItem, true);
            this.filterRibbonPageGroup.ItemLinks.Add(this.filterImagesBarCheckItem);
            this.filterRibbonPageGroup.ItemLinks.Add(this.filterUnthemedBarCheckItem, true);
            this.filterRibbonPageGroup.ItemLinks.Add(this.filterThemedBarCheckItem);
            this.filterRibbonPageGroup.ItemLinks.Add(this.filterToggleBarCheckItem, true);
            this.filterRibbonPageGroup.Name = "filterRibbonPageGroup";
            this.filterRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.filterRibbonPageGroup, "filterRibbonPageGroup");
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.toolsTemplateRibbonPageGroup,
            this.ribbonPageGroup5});
            this.ribbonPage2.Name = "ribbonPage2";
            resources.ApplyResources(this.ribbonPage2, "ribbonPage2");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.setupWizardBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.preferencesBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // toolsTemplateRibbonPageGroup
            // 
            this.toolsTemplateRibbonPageGroup.AllowTextClipping = false;
            this.toolsTemplateRibbonPageGroup.ItemLinks.Add(this.exportTemplateBarButtonItem);
            this.toolsTemplateRibbonPageGroup.Name = "toolsTemplateRibbonPageGroup";
            this.toolsTemplateRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.toolsTemplateRibbonPageGroup, "toolsTemplateRibbonPageGroup");
            this.toolsTemplateRibbonPageGroup.Visible = false;
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.findColorBarButtonItem);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup5, "ribbonPageGroup5");
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.AllowFocused = false;
            this.repositoryItemZoomTrackBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemZoomTrackBar1.LargeChange = 20;
            this.repositoryItemZoomTrackBar1.Maximum = 150;
            this.repositoryItemZoomTrackBar1.Middle = 90;
            this.repositoryItemZoomTrackBar1.Minimum = 30;
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.repositoryItemZoomTrackBar1.SmallChange = 10;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.PercentView = false;
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            this.repositoryItemMarqueeProgressBar1.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.filterAppliedbarStaticItem, true);
            this.ribbonStatusBar.ItemLinks.Add(this.versionBarStaticItem, true);
            this.ribbonStatusBar.ItemLinks.Add(this.skinModifiedBarStaticItem);
            this.ribbonStatusBar.ItemLinks.Add(this.statusBarStaticItem, true);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // defaultToolTipController
            // 
            this.defaultToolTipController.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.defaultToolTipController_DefaultController_GetActiveObjectInfo);
            this.defaultToolTipController.DefaultController.BeforeShow += defaultToolTipController_DefaultController_BeforeShow;
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.navBarGroupControlContainer1, "navBarGroupControlContainer1");
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.defaultToolTipController.SetAllowHtmlText(this.navBarGroupControlContainer1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("navBarGroupControlContainer1.AllowHtmlText"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.defaultToolTipController.SetAllowHtmlText(this.tableLayoutPanel2, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tableLayoutPanel2.AllowHtmlText"))));
            this.tableLayoutPanel2.Controls.Add(this.buttonEdit1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.skinTreeList, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.MenuManager = this.ribbon;
            resources.ApplyResources(this.buttonEdit1, "buttonEdit1");
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEdit1.Properties.Buttons"))), resources.GetString("buttonEdit1.Properties.Buttons1"), ((int)(resources.GetObject("buttonEdit1.Properties.Buttons2"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons3"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons4"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEdit1.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("buttonEdit1.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("buttonEdit1.Properties.Buttons8"), resources.GetObject("buttonEdit1.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEdit1.Properties.Buttons10"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEdit1.Properties.Buttons12"))), resources.GetString("buttonEdit1.Properties.Buttons13"), ((int)(resources.GetObject("buttonEdit1.Properties.Buttons14"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons15"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons16"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEdit1.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("buttonEdit1.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("buttonEdit1.Properties.Buttons20"), resources.GetObject("buttonEdit1.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEdit1.Properties.Buttons22"))), ((bool)(resources.GetObject("buttonEdit1.Properties.Buttons23"))))});
            this.buttonEdit1.Properties.NullValuePrompt = resources.GetString("buttonEdit1.Properties.NullValuePrompt");
            this.buttonEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEdit1.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            this.buttonEdit1.EditValueChanged += new System.EventHandler(this.buttonEdit1_EditValueChanged);
            // 
            // skinTreeList
            // 
            this.skinTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn});
            this.skinTreeList.MenuManager = this.ribbon;
            resources.ApplyResources(this.skinTreeList, "skinTreeList");
            this.skinTreeList.Name = "skinTreeList";
            this.skinTreeList.OptionsBehavior.Editable = false;
            this.skinTreeList.OptionsBehavior.EnableFiltering = true;
            this.skinTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.skinTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.skinTreeList.OptionsView.ShowColumns = false;
            this.skinTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.skinTreeList.OptionsView.ShowHorzLines = false;
            this.skinTreeList.OptionsView.ShowIndicator = false;
            this.skinTreeList.OptionsView.ShowVertLines = false;
            this.skinTreeList.StateImageList = this.imageCollection1;
            this.skinTreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.skinTreeList_GetStateImage);
            this.skinTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.skinTreeList_NodeCellStyle);
            this.skinTreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.skinTreeList_AfterFocusNode);
            this.skinTreeList.VirtualTreeGetChildNodes += new DevExpress.XtraTreeList.VirtualTreeGetChildNodesEventHandler(this.skinTreeList_VirtualTreeGetChildNodes);
            this.skinTreeList.VirtualTreeGetCellValue += new DevExpress.XtraTreeList.VirtualTreeGetCellValueEventHandler(this.skinTreeList_VirtualTreeGetCellValue);
            this.skinTreeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.skinTreeList_MouseDoubleClick);
            this.skinTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinTreeList_MouseUp);
            // 
            // nameColumn
            // 
            this.nameColumn.FieldName = "Name";
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.Name = "nameColumn";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Skin_16.png");
            this.imageCollection1.Images.SetKeyName(1, "Folder_16.png");
            this.imageCollection1.Images.SetKeyName(2, "FolderOpen_16.png");
            this.imageCollection1.Images.SetKeyName(3, "ImageDisabled_16.png");
            this.imageCollection1.Images.SetKeyName(4, "Image_16.png");
            this.imageCollection1.Images.SetKeyName(5, "Color_Disabled_16.png");
            this.imageCollection1.InsertImage(global::SonarThemeEditor.Properties.Resources.Color_16, "Color_16", typeof(global::SonarThemeEditor.Properties.Resources), 6);
            this.imageCollection1.Images.SetKeyName(6, "Color_16");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.defaultToolTipController.SetAllowHtmlText(this.tableLayoutPanel1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tableLayoutPanel1.AllowHtmlText"))));
            this.tableLayoutPanel1.Controls.Add(this.themeResourcePreviewGroupControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.originalResourcePreviewGroupControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.imagePropertiesGroupControl, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // themeResourcePreviewGroupControl
            // 
            this.themeResourcePreviewGroupControl.Controls.Add(this.skinImagePictureEdit);
            resources.ApplyResources(this.themeResourcePreviewGroupControl, "themeResourcePreviewGroupControl");
            this.themeResourcePreviewGroupControl.Name = "themeResourcePreviewGroupControl";
            this.themeResourcePreviewGroupControl.ToolTipController = this.defaultToolTipController.DefaultController;
            // 
            // skinImagePictureEdit
            // 
            this.skinImagePictureEdit.MenuManager = this.ribbon;
            resources.ApplyResources(this.skinImagePictureEdit, "skinImagePictureEdit");
            this.skinImagePictureEdit.Name = "skinImagePictureEdit";
            this.skinImagePictureEdit.Properties.AllowFocused = false;
            this.skinImagePictureEdit.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("skinImagePictureEdit.Properties.Appearance.BackColor")));
            this.skinImagePictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.skinImagePictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.skinImagePictureEdit.Properties.NullText = resources.GetString("skinImagePictureEdit.Properties.NullText");
            this.skinImagePictureEdit.Properties.ShowMenu = false;
            this.skinImagePictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // originalResourcePreviewGroupControl
            // 
            this.originalResourcePreviewGroupControl.Controls.Add(this.originalImagePictureEdit);
            resources.ApplyResources(this.originalResourcePreviewGroupControl, "originalResourcePreviewGroupControl");
            this.originalResourcePreviewGroupControl.Name = "originalResourcePreviewGroupControl";
            this.originalResourcePreviewGroupControl.ToolTipController = this.defaultToolTipController.DefaultController;
            // 
            // originalImagePictureEdit
            // 
            this.originalImagePictureEdit.MenuManager = this.ribbon;
            resources.ApplyResources(this.originalImagePictureEdit, "originalImagePictureEdit");
            this.originalImagePictureEdit.Name = "originalImagePictureEdit";
            this.originalImagePictureEdit.Properties.AllowFocused = false;
            this.originalImagePictureEdit.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("originalImagePictureEdit.Properties.Appearance.BackColor")));
            this.originalImagePictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.originalImagePictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.originalImagePictureEdit.Properties.NullText = resources.GetString("originalImagePictureEdit.Properties.NullText");
            this.originalImagePictureEdit.Properties.ShowMenu = false;
            this.originalImagePictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // imagePropertiesGroupControl
            // 
            this.imagePropertiesGroupControl.Controls.Add(this.imagePropertiesControl1);
            resources.ApplyResources(this.imagePropertiesGroupControl, "imagePropertiesGroupControl");
            this.imagePropertiesGroupControl.Name = "imagePropertiesGroupControl";
            this.imagePropertiesGroupControl.ToolTipController = this.defaultToolTipController.DefaultController;
            // 
            // imagePropertiesControl1
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.imagePropertiesControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("imagePropertiesControl1.AllowHtmlText"))));
            resources.ApplyResources(this.imagePropertiesControl1, "imagePropertiesControl1");
            this.imagePropertiesControl1.Item = null;
            this.imagePropertiesControl1.Name = "imagePropertiesControl1";
            // 
            // splitterControl1
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.splitterControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("splitterControl1.AllowHtmlText"))));
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // itemsGridView
            // 
            this.itemsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategory,
            this.colCategoryName,
            this.colResourceType,
            this.colResourceID,
            this.colResourceName,
            this.colName,
            this.colApply});
            this.itemsGridView.GridControl = this.itemsGridControl;
            this.itemsGridView.Name = "itemsGridView";
            // 
            // colCategory
            // 
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colCategory, "colCategory");
            // 
            // colCategoryName
            // 
            this.colCategoryName.FieldName = "CategoryName";
            this.colCategoryName.Name = "colCategoryName";
            this.colCategoryName.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colCategoryName, "colCategoryName");
            // 
            // colResourceType
            // 
            this.colResourceType.FieldName = "ResourceType";
            this.colResourceType.Name = "colResourceType";
            this.colResourceType.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceType, "colResourceType");
            // 
            // colResourceID
            // 
            this.colResourceID.FieldName = "ResourceID";
            this.colResourceID.Name = "colResourceID";
            this.colResourceID.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceID, "colResourceID");
            // 
            // colResourceName
            // 
            this.colResourceName.FieldName = "ResourceName";
            this.colResourceName.Name = "colResourceName";
            this.colResourceName.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colResourceName, "colResourceName");
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colName, "colName");
            // 
            // colApply
            // 
            this.colApply.FieldName = "Apply";
            this.colApply.Name = "colApply";
            resources.ApplyResources(this.colApply, "colApply");
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            resources.ApplyResources(this.navBarControl1, "navBarControl1");
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.skinExplorerNavBarGroup});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1,
            this.navBarItem2,
            this.navBarItem3,
            this.navBarItem4});
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBarControl1.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControl1.OptionsNavPane.ShowSplitter = false;
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            this.navBarControl1.NavPaneStateChanged += new System.EventHandler(this.navBarControl1_NavPaneStateChanged);
            // 
            // navBarGroup1
            // 
            resources.ApplyResources(this.navBarGroup1, "navBarGroup1");
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupClientHeight = 487;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";
            this.navBarGroup1.NavigationPaneVisible = false;
            // 
            // skinExplorerNavBarGroup
            // 
            resources.ApplyResources(this.skinExplorerNavBarGroup, "skinExplorerNavBarGroup");
            this.skinExplorerNavBarGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem4)});
            this.skinExplorerNavBarGroup.Name = "skinExplorerNavBarGroup";
            this.skinExplorerNavBarGroup.NavigationPaneVisible = false;
            // 
            // navBarItem1
            // 
            resources.ApplyResources(this.navBarItem1, "navBarItem1");
            this.navBarItem1.Name = "navBarItem1";
            // 
            // navBarItem2
            // 
            resources.ApplyResources(this.navBarItem2, "navBarItem2");
            this.navBarItem2.Name = "navBarItem2";
            // 
            // navBarItem3
            // 
            resources.ApplyResources(this.navBarItem3, "navBarItem3");
            this.navBarItem3.Name = "navBarItem3";
            // 
            // navBarItem4
            // 
            resources.ApplyResources(this.navBarItem4, "navBarItem4");
            this.navBarItem4.Name = "navBarItem4";
            // 
            // itemPopupMenu
            // 
            this.itemPopupMenu.ItemLinks.Add(this.editImageBarButtonItem);
            this.itemPopupMenu.ItemLinks.Add(this.addImageBarButtonItem, true);
            this.itemPopupMenu.ItemLinks.Add(this.removeImageBarButtonItem);
            this.itemPopupMenu.ItemLinks.Add(this.copyImageBarButtonItem, true);
            this.itemPopupMenu.ItemLinks.Add(this.pastImageBarButtonItem);
            this.itemPopupMenu.ItemLinks.Add(this.importImageBarButtonItem, true);
            this.itemPopupMenu.ItemLinks.Add(this.exportImageBarButtonItem);
            this.itemPopupMenu.Name = "itemPopupMenu";
            this.itemPopupMenu.Ribbon = this.ribbon;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Office 2016 Colorful";
            this.defaultToolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl2);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navBarControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "SkinEditorForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Activated += new System.EventHandler(this.SkinEditorForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SkinEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.SkinEditorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsWinExplorerView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportImagePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.themeResourcePreviewGroupControl)).EndInit();
            this.themeResourcePreviewGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinImagePictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalResourcePreviewGroupControl)).EndInit();
            this.originalResourcePreviewGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.originalImagePictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePropertiesGroupControl)).EndInit();
            this.imagePropertiesGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

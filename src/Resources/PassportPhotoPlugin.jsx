/*
<javascriptresource>
<name>Passport Photo</name>
<menu>filter</menu>
</javascriptresource>
*/

// Saves a copy of the active document to the temporary folder and opens it in the helper app.
// The installer replaces %PATH% with the helper app's path and the name above with the menu item.
#target photoshop

var doc = app.activeDocument;
var image = new File(Folder.temp + "/PassportPhotoPlugin.tif");
doc.saveAs(image, new TiffSaveOptions(), true);
app.system("\"" + new File("%PATH%").fsName + "\" \"" + image.fsName + "\"");

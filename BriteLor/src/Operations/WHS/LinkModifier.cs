/*
 * Adds, removes or rewrites one entry in the public or private website links XML file, with the
 * file chosen by the link's location. An update that moves a link to the other location becomes a
 * remove-then-add, because each location has its own file, and it runs as two nested calls. Each
 * call loads the file, changes the children of the WebSites root and saves the whole file back.
 * AddLink, RemoveLink and UpdateLink only fix the action and which link slots are filled.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using BriteLor.Types.WHS;

namespace BriteLor.Operations.WHS
{
    public class LinkModifier : BaseOp
    {
        public enum Action
        {
            Add,
            Remove,
            Update,
            RemoveThenAdd
        }

        WebsiteLink mOldLink;
        WebsiteLink mNewLink;

        Action mAction;

        public LinkModifier(Action zAction, WebsiteLink oldLink, WebsiteLink newLink)
        {
            mOldLink = oldLink;
            mNewLink = newLink;
            mAction = zAction;

            // Only an update with both links given and a changed location is converted. For
            // example, moving Public to Private writes to the private file and removes the entry
            // from the public one.
            if ((mAction == Action.Update) &&
                (oldLink != null) && (newLink != null) &&
                (oldLink.Location != newLink.Location))
            {
                mAction = Action.RemoveThenAdd;
            }
        }

        protected void ModifyLink(Action action, WebsiteLink oldLink, WebsiteLink newLink)
        {
            if (action == Action.RemoveThenAdd)
            {
                // The add goes first, so a link that can't be written stays in the old file.
                ModifyLink(Action.Add, null, newLink);
                ModifyLink(Action.Remove, oldLink, null);
                return; // recursion!
            }

            // Remove and update find their file through the old link; add, which has no old link,
            // uses the new one.
            WebsiteLink referenceLink = (oldLink != null) ? oldLink : newLink;
            string configFile;
            if (referenceLink.Location == LinkLocation.Public)
            {
                configFile = Globals.PublicWebsiteFile;
            }
            else
            {
                configFile = Globals.PrivateWebsiteFile;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);

            XmlNode websiteRoot = doc.SelectSingleNode("/WebSites");

            // If the file has no WebSites root, nothing changes, but the file is still saved.
            if (websiteRoot != null)
            {
                if (action == Action.Add)
                {
                    XmlNode site = doc.CreateElement("WebSite");
                    site.Attributes.Append(doc.CreateAttribute("name"));
                    site.Attributes.Append(doc.CreateAttribute("uri"));
                    site.Attributes.Append(doc.CreateAttribute("imageUrl"));
                    // All four attributes must exist before SerializeOut, which returns false when
                    // any is missing.
                    site.Attributes.Append(doc.CreateAttribute("absolute"));

                    // Setting Image to itself loads the icon and marks it Dirty, so SerializeOut
                    // saves the icon file and updates the image path.
                    newLink.Image = newLink.Image; // save icon if need be.
                    if (!newLink.SerializeOut(site))
                        throw new Exception("Failed to write link: " + newLink.Name);

                    websiteRoot.AppendChild(site);
                }
                else if ((action == Action.Remove) ||
                    (action == Action.Update))
                {
                    foreach (XmlNode site in websiteRoot.ChildNodes)
                    {
                        // An entry matches on name, uri, image path and absolute flag. Only the
                        // first match is changed before the loop ends.
                        if (oldLink.Equals(site))
                        {
                            switch (action)
                            {
                                case Action.Remove:
                                    websiteRoot.RemoveChild(site);
                                    break;
                                case Action.Update:
                                    if (!newLink.SerializeOut(site))
                                        throw new Exception("Failed to write link: " + newLink.Name);
                                    break;
                            }
                            // Stopping here also keeps the loop from going on over the child list
                            // after RemoveChild has changed it.
                            break;
                        }
                    }
                }

            }

            doc.Save(configFile);
        }

        protected override Result DoWork()
        {
            // Any exception from loading, writing or saving leaves DoWork; OK is returned only
            // when every step finished.
            ModifyLink(mAction, mOldLink, mNewLink);
            return Result.OK;
        }
    }

    public class AddLink : LinkModifier
    {
        public AddLink(WebsiteLink zLink)
            : base(Action.Add, null, zLink)
        {

        }
    }

    public class RemoveLink : LinkModifier
    {
        public RemoveLink(WebsiteLink zLink)
            : base(Action.Remove, zLink, null)
        {

        }
    }

    public class UpdateLink : LinkModifier
    {
        public UpdateLink(WebsiteLink zOldLink, WebsiteLink zNewLink)
            : base(Action.Update, zOldLink, zNewLink)
        {

        }
    }
}

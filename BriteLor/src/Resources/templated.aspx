<%@ Page Language="C#" %>
<html>
<head>
<title>Photo Album</title>
<link rel="stylesheet" href="album.css" />
</head>
<body>
<p><a href="default.aspx">Back to the album</a></p>
<img class="photo" src="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["photo"]) %>" />
</body>
</html>

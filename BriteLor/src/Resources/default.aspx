<%@ Page Language="C#" %>
<html>
<head>
<title>Photo Album</title>
<link rel="stylesheet" href="album.css" />
</head>
<body>
<h1>Photo Album</h1>
<div id="photos"></div>
<script type="text/javascript">
  var request = new XMLHttpRequest();
  request.open("GET", "album.ashx", true);
  request.onload = function () {
    var photos = request.responseText.split(/\r?\n/);
    var html = "";
    for (var i = 0; i < photos.length; i++) {
      if (photos[i]) {
        var photo = encodeURI(photos[i]);
        html += '<a href="templated.aspx?photo=' + encodeURIComponent(photos[i]) + '"><img class="thumb" src="' + photo + '" /></a>';
      }
    }
    document.getElementById("photos").innerHTML = html;
  };
  request.send();
</script>
</body>
</html>

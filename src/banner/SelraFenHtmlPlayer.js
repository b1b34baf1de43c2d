// Plain HTML5 banner player. BannerExporter and the wizard's destination pages fill in the
// @@@...@@@ placeholders and put the banner's canvas id in place of the canvas name below. It
// shows each slide in turn for its duration: the background colour, the background image, then
// the slide's image and text-image objects (centred at X, Y of the show's layout, scaled by
// Scale / 1000).
(function () {
    // Raw string: the dump holds the show's texts and paths as they are.
    var data = String.raw`@@@SE_PLAYERDATA@@@`;
    var meta = "@@@SE_METADATA@@@";
    var canvas = document.getElementById("GameCanvas");
    if (!canvas || data === "") return;
    var ctx = canvas.getContext("2d");
    var script = document.currentScript ? document.currentScript.src : "";
    var base = script.substring(0, script.lastIndexOf("/") + 1) + "@@@DATAPATH@@@/";

    // Header: loop|width|height|fps|clickUrl|clickTarget|R|G|B|A
    var head = data.split("|");
    var show = { loop: head[0] === "True", w: +head[1], h: +head[2], url: head[4], color: [head[6], head[7], head[8], head[9]] };
    var images = {}, backgrounds = {}, slides = [], objects = [], m;

    // Media list: [name];type=image/png;width=W;height=H; per line.
    var reMeta = /\[([^\]]+)\]/g;
    while ((m = reMeta.exec(meta)) !== null) {
        images[m[1]] = new Image();
        images[m[1]].src = base + m[1];
    }
    // |B|id|type|r<][>g<][>b<][>useImage<][>path<][>...
    var reBg = /\|B\|(\d+)\|(\d+)\|([^|]*)/g;
    while ((m = reBg.exec(data)) !== null) {
        var p = m[3].split("<][>");
        backgrounds[m[1]] = { color: "rgb(" + (p[0] || 0) + "," + (p[1] || 0) + "," + (p[2] || 0) + ")", image: p[3] === "1" ? file(p[4]) : "" };
    }
    // |O|id|slide|type|start|duration|6 start-effect|6 end-effect|params|scale|X|Y|...
    var reObj = /\|O\|(\d+)\|(-?\d+)\|(\d+)\|(?:[^|]*\|){14}([^|]*)\|(-?\d+)\|(-?\d+)\|(-?\d+)/g;
    while ((m = reObj.exec(data)) !== null) {
        if (m[3] === "2" || m[3] === "5")
            objects.push({ slide: m[2], image: file(m[4].split("<][>")[0]), scale: m[5] / 1000, x: +m[6], y: +m[7] });
    }
    // |S|id|background|start transition|end transition|duration|...
    var reSlide = /\|S\|(\d+)\|(-?\d+)\|(-?\d+)\|(-?\d+)\|(\d+)\|/g;
    while ((m = reSlide.exec(data)) !== null) {
        slides.push({ id: m[1], background: m[2], duration: +m[5] });
    }

    function file(path) {
        return (path || "").replace(/^.*[\\\/]/, "");
    }

    function draw(slide) {
        var sx = canvas.width / (show.w || canvas.width), sy = canvas.height / (show.h || canvas.height);
        var bg = backgrounds[slide.background];
        ctx.clearRect(0, 0, canvas.width, canvas.height);
        ctx.fillStyle = bg ? bg.color : "rgba(" + show.color.slice(0, 3).join(",") + "," + show.color[3] / 255 + ")";
        ctx.fillRect(0, 0, canvas.width, canvas.height);
        var img = bg && images[bg.image];
        if (img && img.complete) ctx.drawImage(img, 0, 0, canvas.width, canvas.height);
        objects.forEach(function (o) {
            var i = images[o.image];
            if (o.slide !== slide.id || !i || !i.complete) return;
            var w = i.width * o.scale * sx, h = i.height * o.scale * sy;
            ctx.drawImage(i, o.x * sx - w / 2, o.y * sy - h / 2, w, h);
        });
    }

    var current = 0;
    function next() {
        if (current >= slides.length) {
            if (!show.loop) return;
            current = 0;
        }
        var slide = slides[current++];
        draw(slide);
        setTimeout(next, Math.max(slide.duration, 40));
    }

    canvas.onclick = function () {
        if (typeof window.clickTag === "function") window.clickTag();
        else if (show.url) window.open(show.url);
    };
    // One object per banner on the page, under its own prefix.
    window["@@@PREFIX@@@"] = { name: "@@@BANNERNAME@@@", slides: slides };
    window.addEventListener("load", next);
})();
